namespace NetworkModule
{
	/// <summary>
	/// This selects which AD setting CmdSetADConfig and CmdGetADConfig read or write on a channel.
	/// </summary>
	public enum IO_AD_DATA_TYPE
	{
		TYPE_AD_RANGE = 0,
		TYPE_AD_FILTER_LENGTH,
		TYPE_AD_FILTER_OFFSET
	};

	// AD, DA Range
	// External Expansion
	public enum IO_AD_RANGE
	{
		ADRANGE_10_to_10		= 0x00,	// -10 ~ +10V
		ADRANGE_5_to_5			= 0x01,	// -5 ~ +5V
		ADRANGE_2_5_to_2_5		= 0x02,	// -2.5 ~ +2.5V
		ADRANGE_0_to_10			= 0x03,	// 0 ~ +10V		// NOT SUPPORTED
		ADRANGE_0_to_20_C		= 0x04,	// 0 ~ +20mA	// NOT SUPPORTED
	
		/// <summary>
		/// Each EX entry is its base range plus 0x10. For example, ADRANGE_EX_5_to_5 is 0x11, which
		/// is 0x01 + 0x10.
		/// </summary>
		ADRANGE_EX_10_to_10     = 0x10,
		ADRANGE_EX_5_to_5       = 0x11,
		ADRANGE_EX_2_5_to_2_5   = 0x12,
		ADRANGE_EX_0_to_10      = 0x13
	};
	
	public enum IO_DIR
	{
		IN			= 0,
		OUT			= 1
	};
	
	// COUNTER COMMAND
	public enum IO_COUNTER_CMD
	{
		CNTCMD_CH_ENABLE	= 0,
		CNTCMD_LATCHA_ENABLE,
		CNTCMD_LATCHB_ENABLE,
		CNTCMD_ZLATCH_ENABLE,
		CNTCMD_RESET_ALL,
		CNTCMD_RESET_COUNT,
		CNTCMD_RESET_LATCH
	};
	
	// COUNTER CONFIG VALUE
	public enum IO_COUNTER_CONFIG
	{
		 CFG_INPUT_MODE		= 0,
		 CFG_COUNT_DIRECTION,
		 
		 CFG_LATCHA_MODE,
		 CFG_LATCHB_MODE,
		 CFG_ZLATCH_MODE,
		 
		 CFG_LATCHA_LOGIC,
		 CFG_LATCHB_LOGIC,
		 CFG_ZLATCH_LOGIC,
		 CFG_RESET_LOGIC,
		 CFG_CP_LOGIC,
		 
		 /// <summary>
		 /// This equals 10, the number of entries above it. Keep it last so it stays a count rather
		 /// than a setting.
		 /// </summary>
		 MAX_IO_COUNTER_CONFIG,
	};
	
	public enum IO_COUNTER_VALUE
	{
		CNT_COUNT_VALUE = 0,
		CNT_LATCHA_VALUE,
		CNT_LATCHB_VALUE,
		CNT_ZLATCH_VALUE
	};
	
	// DAC CONFIG VALUE
	public enum IO_DAC_CONFIG
	{
		DAC_RANGE = 0,
		DAC_CALIBRATION_HIGH,
		DAC_CALIBRATION_LOW,
	};
	
	// DA Range
	public enum IO_DA_RANGE
	{
		DARANGE_0_to_5			= 0x00,	// 0 ~ +5V
		DARANGE_10_to_10		= 0x01,	// -10 ~ +10V
		DARANGE_0_to_10			= 0x02,	// 0 ~ +10V
		DARANGE_1_to_5			= 0x03,	// 1 ~ +5V
		DARANGE_0_to_20_C		= 0x04,	// 0 ~ +20mA
		DARANGE_4_to_20_C		= 0x05,	// 4 ~ +20mA
		
		// External Expansion
		DARANGE_EX_0_to_5		= 0x10,	// 0 ~ +5V
		DARANGE_EX_10_to_10		= 0x11,	// -10 ~ +10V
		/// <summary>
		/// Here the EX codes do not follow base plus 0x10. 0x12 is 0 to 20 mA, while base 0x02 is 0
		/// to 10 V.
		/// </summary>
		DARANGE_EX_0_to_20_C	= 0x12,	// 0 ~ +20mA
		DARANGE_EX_4_to_20_C	= 0x13	// 4 ~ +20mA		
	};
	
}
