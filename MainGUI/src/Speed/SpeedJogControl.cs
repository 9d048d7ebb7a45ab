/*
 * A user control that jogs a speed-mode device by sending speed, direction, acceleration,
 * deceleration and torque limit to its MoveVelocity call. Those four values live in int fields
 * that are mirrored by text boxes. Callers call SelectTarget and then InitializeViewData once the
 * device is connected; that builds the JogControlData holders, fills the operation-data number
 * list and copies the box values into the fields. Typed values are committed on Enter or on
 * leaving the box through SetJogValue, which resends the motion while moving and rolls back on
 * failure. Choosing an operation-data number loads all four values from the device at once.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetworkModule;
using NetworkModule.Axis;
using NetworkModule.Axis.Speed;

namespace MainGUI.Speed
{
	public partial class SpeedJogControl : UserControl
	{
		/// <summary>
		/// Null until SelectTarget; every device action first checks that it is set and connected.
		/// </summary>
		private DeviceSPD m_TargetDevice;

		/// <summary>
		/// Direction sent to the device: 1 from the forward button, 0 from reverse. It is stored
		/// only after a move succeeds, so a resend repeats the last accepted direction.
		/// </summary>
		private int       _forward        = 1;
		/// <summary>
		/// Set by a successful move and cleared by a successful stop; while true, every committed
		/// value change resends the motion at once.
		/// </summary>
		private bool      _moving         = false;
		/// <summary>
		/// Defaults until InitializeViewData overwrites them from the boxes; all four are cast to
		/// ushort when sent.
		/// </summary>
		private int       _operationSpeed = 500;
		private int       _torqueLimit    = 100;
		private int       _accelTime      = 5;
		private int       _decelTime      = 5;

		/// <summary>
		/// Null until InitializeViewData creates them from the device's jog descriptions; later
		/// calls reuse them through Init.
		/// </summary>
		private JogControlData _jogNo;
		private JogControlData _jogSpeed;
		private JogControlData _jogTorque;
		private JogControlData _jogAccel;
		private JogControlData _jogDecel;

		#region Constructor
		//--------------------------------------------------------------------------------
		public SpeedJogControl()
		{
			InitializeComponent();
			// Default step for the speed up and down buttons.
			speedAmountBox.Text = "100";
		}
		#endregion
		#region Properties
		public string Title
		{
			get
			{
				return groupBox1.Text;
			}
			set
			{
				groupBox1.Text = value;
			}
		}
		#endregion
		#region public method

		/// <summary>
		/// Anything other than a DeviceSPD, including null, throws ArgumentException.
		/// </summary>
		public void SelectTarget(IDevice device)
		{
			if (device is DeviceSPD)
			{
				SelectTarget(device as DeviceSPD);
			}
			else
			{
				throw new ArgumentException();
			}
		}
		/// <summary>
		/// Only stores the reference; call InitializeViewData afterwards to load ranges and values.
		/// </summary>
		public void SelectTarget(DeviceSPD device)
		{
			this.m_TargetDevice = device;
		}
		public void InitializeViewData()
		{
			// Does nothing without a connected device, leaving boxes and fields unchanged.
			if (m_TargetDevice?.IsConnected ?? false)
			{
				// On the first call each box starts from its description's initial value; on later
				// calls the current box text is kept, passed through the new range.
				SetJogControl(m_TargetDevice.JogControlDesc.OperationSpeed, ref _jogSpeed, operationSpeedName, operationSpeedValue, operationSpeedDesc);
				SetJogControl(m_TargetDevice.JogControlDesc.TorqueLimit,    ref _jogTorque, torqueLimitName,    torqueLimitValue,    torqueLimitDesc);
				SetJogControl(m_TargetDevice.JogControlDesc.Acceleration,   ref _jogAccel,  accelTimeName,      accelTimeValue,      accelTimeDesc);
				SetJogControl(m_TargetDevice.JogControlDesc.Deceleration,   ref _jogDecel,  decelTimeName,      decelTimeValue,      decelTimeDesc);

				// Passing -1 clears the combo selection unless -1 is among the listed numbers, so
				// no operation data is loaded here.
				int operationDataNo = -1;

				if (_jogNo == null)
				{
					_jogNo = new JogControlData(m_TargetDevice.JogControlDesc.OperationNo);
				}
				else
				{
					_jogNo.Init(m_TargetDevice.JogControlDesc.OperationNo);
				}
				operationDataNoName.Text = _jogNo.Text;
				operationDataNoDesc.Text = _jogNo.Desc;
				operationDataNoValue.Items.Clear();
				// The list stays empty when either bound is unavailable; for example, Min 0 and
				// Max 3 give the items 0, 1, 2, 3.
				if (_jogNo.IsMinAvailable && _jogNo.IsMaxAvailable)
				{
					for (int i = _jogNo.MinVal; i <= _jogNo.MaxVal; i++)
					{
						operationDataNoValue.Items.Add(i);
					}
				}
				SetJogValueOperationData(operationDataNo);
				// Parses the text that SetJogControl just wrote; setting Text has already run the
				// digit filter.
				_operationSpeed = int.Parse(operationSpeedValue.Text);
				_torqueLimit    = int.Parse(torqueLimitValue   .Text);
				_accelTime      = int.Parse(accelTimeValue     .Text);
				_decelTime      = int.Parse(decelTimeValue     .Text);
			}
		}
		/// <summary>
		/// Has no body, so calling it changes nothing.
		/// </summary>
		public void OnUpdateViewData()
		{
		}
		#endregion
		#region private method
		//--------------------------------------------------------------------------------
		private void ValidateNumberTextBox(TextBox textBox)
		{
			// Strips every non-digit, so "12a3" becomes "123" and minus signs or decimal points
			// never remain. Assigning Text raises TextChanged again, but the second pass finds
			// nothing to strip. The caret goes to the end because the replacement resets it.
			textBox.Text = Regex.Replace(textBox.Text, "[^0-9]", "");
			textBox.SelectionStart = textBox.Text.Length;
		}
		private void SetJogControl(ModelDescGuiItem modelDesc, ref JogControlData controlData, Label textLabel, TextBox valueBox, Label descLabel)
		{
			int newValue = 0;

			if (controlData == null)
			{
				controlData = new JogControlData(modelDesc);
				if (controlData.IsInitialAvailable)
				{
					newValue = controlData.InitVal;
				}
			}
			else
			{
				controlData.Init(modelDesc);
				// Unparsable text, such as an empty box, falls back to 0 before ApplyRange.
				if (int.TryParse(valueBox.Text, out int currValue))
				{
					newValue = currValue;
				}
			}
			textLabel .Text = controlData.Text;
			descLabel .Text = controlData.Desc;
			// The box shows whatever ApplyRange returns for newValue.
			valueBox  .Text = controlData.ApplyRange(newValue).ToString();
		}
		//--------------------------------------------------------------------------------
		private bool SetJogValueOperationData(int no)
		{
			// A number loads only if it appears in the list and the device item passes every range
			// check; the first such match stops the search.
			bool result = false;
			int index = -1;
			if (m_TargetDevice?.IsConnected ?? false)
			{
				for (int i = 0; i < operationDataNoValue.Items.Count; i++)
				{
					if (operationDataNoValue.Items[i].Equals(no))
					{
						if (SetJogValueOperationData(m_TargetDevice.GetOperationDataItem((byte)(no), false)))
						{
							result = true;
							index = i;
							break;
						}
					}
				}
			}
			// A failed lookup sets -1 and clears the selection. That raises SelectedIndexChanged with empty
			// text, which the handler ignores.
			operationDataNoValue.SelectedIndex = index;
			if (result)
			{
				// Resends the motion so newly loaded values take effect while moving.
				MoveVelocity();
			}
			return result;
		}
		//--------------------------------------------------------------------------------
		private bool SetJogValueOperationData(OperationDataItem opData)
		{
			// A null item fails. All four values must pass before any is applied, so one
			// out-of-range value leaves every field and box unchanged.
			bool result = false;
			if (opData != null)
			{
				result = true;
				if (!_jogSpeed .ValidateRange(opData.Speed      )) { result = false; }
				if (!_jogTorque.ValidateRange(opData.TorqueLimit)) { result = false; }
				if (!_jogAccel .ValidateRange(opData.AccTime    )) { result = false; }
				if (!_jogDecel .ValidateRange(opData.DecTime    )) { result = false; }
				if (result)
				{
					// Setting Text here runs only the digit filter; it does not commit through
					// SetJogValue.
					_operationSpeed = opData.Speed      ; operationSpeedValue.Text = _operationSpeed.ToString();
					_torqueLimit    = opData.TorqueLimit; torqueLimitValue.Text    = _torqueLimit   .ToString();
					_accelTime      = opData.AccTime    ; accelTimeValue.Text      = _accelTime     .ToString();
					_decelTime      = opData.DecTime    ; decelTimeValue.Text      = _decelTime     .ToString();
				}
			}
			if (!result)
			{
				operationDataNoText.Text = "Check the operation data.";
			}
			else
			{
				operationDataNoText.Text = "";
			}

			return result;
		}
		//--------------------------------------------------------------------------------
		private bool SetJogValue(TextBox textBox, JogControlData controlData, ref int targetValue)
		{
			bool result = false;

			if (m_TargetDevice?.IsConnected ?? false)
			{
				// Saved so that a failed parse or resend restores the old value in both the field
				// and the box; for example, an empty speed box goes back to "500".
				int oldValue = targetValue;
				if (int.TryParse(textBox.Text, out int newValue))
				{
					targetValue = controlData.ApplyRange(newValue);
					// When stopped, MoveVelocity() returns true without contacting the device, so
					// the commit succeeds; when moving, a rejected resend rolls the value back.
					result = MoveVelocity();
				}

				if (result)
				{
					// Rewrites the box only when ApplyRange changed the typed number.
					if (targetValue != newValue)
					{
						textBox.Text = targetValue.ToString();
					}
				}
				else
				{
					targetValue = oldValue;
					textBox.Text = oldValue.ToString();
				}
				// Clears the operation-data message whether or not the commit worked.
				operationDataNoText.Text = "";
			}

			return result;
		}
		//--------------------------------------------------------------------------------
		private bool MoveVelocity()
		{
			// Stopped means success without sending anything, so edits only update the fields.
			bool result = true;
			if (_moving)
			{
				result = MoveVelocity(_forward);
			}
			return result;
		}
		private bool MoveVelocity(int forward)
		{
			bool result = false;
			if (m_TargetDevice?.IsConnected ?? false)
			{
				if (m_TargetDevice.MoveVelocity((ushort)_operationSpeed, forward, (ushort)_accelTime, (ushort)_decelTime, (ushort)_torqueLimit))
				{
					result = true;
					_moving = true;
					// The direction is kept only after the device accepts the move.
					if (_forward != forward)
					{
						_forward = forward;
					}
				}
			}
			return result;
		}
		//--------------------------------------------------------------------------------
		private bool StopVelocity(bool emergency)
		{
			bool result = false;
			if (m_TargetDevice?.IsConnected ?? false)
			{
				if (emergency)
				{
					result = m_TargetDevice.EStop();
				}
				else
				{
					// A normal stop goes through the DeviceAxis base MoveStop; an emergency stop
					// uses EStop.
					result = ((DeviceAxis)m_TargetDevice).MoveStop();
				}
				// If the stop fails, _moving stays true, so later edits still resend the motion.
				if (result)
				{
					_moving = false;
				}
			}
			return result;
		}
		#endregion
		#region event handler
		//--------------------------------------------------------------------------------
		private void eStopButton_Click(object sender, EventArgs e)
		{
			StopVelocity(true);
		}
		//--------------------------------------------------------------------------------
		private void stopButton_Click(object sender, EventArgs e)
		{
			StopVelocity(false);
		}
		//--------------------------------------------------------------------------------
		private void fwdButton_Click(object sender, EventArgs e)
		{
			// Starts motion with the current field values even when the device was stopped.
			MoveVelocity(1);
		}
		//--------------------------------------------------------------------------------
		private void revButton_Click(object sender, EventArgs e)
		{
			MoveVelocity(0);
		}
		//--------------------------------------------------------------------------------
		private void operationDataNoValue_TextChanged(object sender, EventArgs e)
		{
			// Wired to SelectedIndexChanged; the selected item's text is parsed back to the
			// number.
			if (int.TryParse(operationDataNoValue.Text, out int no))
			{
				SetJogValueOperationData(no);
			}
		}
		//--------------------------------------------------------------------------------
		private void operationSpeedValue_Leave(object sender, EventArgs e)
		{
			// Both Leave and Enter commit, so pressing Enter and then leaving commits the same
			// text twice.
			SetJogValue(sender as TextBox, _jogSpeed, ref _operationSpeed);
		}
		//--------------------------------------------------------------------------------
		private void operationSpeedValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				SetJogValue(sender as TextBox, _jogSpeed, ref _operationSpeed);
			}
		}
		//--------------------------------------------------------------------------------
		private void operationSpeedValue_TextChanged(object sender, EventArgs e)
		{
			// Only filters while typing; nothing is committed until Enter or Leave.
			if (sender is TextBox textBox)
			{
				ValidateNumberTextBox(textBox);
			}
		}
		//--------------------------------------------------------------------------------
		private void torqueLimitValue_Leave(object sender, EventArgs e)
		{
			SetJogValue(sender as TextBox, _jogTorque, ref _torqueLimit);
		}
		//--------------------------------------------------------------------------------
		private void torqueLimitValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SetJogValue(sender as TextBox, _jogTorque, ref _torqueLimit);
			}
		}
		//--------------------------------------------------------------------------------
		private void torqueLimitValue_TextChanged(object sender, EventArgs e)
		{
			if (sender is TextBox textBox)
			{
				ValidateNumberTextBox(textBox);
			}
		}
		//--------------------------------------------------------------------------------
		private void accelTimeValue_Leave(object sender, EventArgs e)
		{
			SetJogValue(sender as TextBox, _jogAccel, ref _accelTime);
		}
		//--------------------------------------------------------------------------------
		private void accelTimeValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SetJogValue(sender as TextBox, _jogAccel, ref _accelTime);
			}
		}
		//--------------------------------------------------------------------------------
		private void accelTimeValue_TextChanged(object sender, EventArgs e)
		{
			if (sender is TextBox textBox)
			{
				ValidateNumberTextBox(textBox);
			}
		}
		//--------------------------------------------------------------------------------
		private void decelTimeValue_Leave(object sender, EventArgs e)
		{
			SetJogValue(sender as TextBox, _jogDecel, ref _decelTime);
		}
		//--------------------------------------------------------------------------------
		private void decelTimeValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SetJogValue(sender as TextBox, _jogDecel, ref _decelTime);
			}
		}
		//--------------------------------------------------------------------------------
		private void decelTimeValue_TextChanged(object sender, EventArgs e)
		{
			if (sender is TextBox textBox)
			{
				ValidateNumberTextBox(textBox);
			}
		}
		//--------------------------------------------------------------------------------
		private void speedAmountBox_TextChanged(object sender, EventArgs e)
		{
			if (sender is TextBox textBox)
			{
				ValidateNumberTextBox(textBox);
			}
		}
		/// <summary>
		/// The step comes from speedAmountBox. Speed 500 with step 100 gives 600; stepping down by
		/// 800 gives -300, floored to 0. The result then passes through ApplyRange into the box and
		/// is committed.
		/// </summary>
		private void SetSpeedUpDown(int step)
		{
			int newValue = _operationSpeed + step;
			if (newValue < 0)
			{
				newValue = 0;
			}
			operationSpeedValue.Text = _jogSpeed.ApplyRange(newValue).ToString();
			SetJogValue(operationSpeedValue, _jogSpeed, ref _operationSpeed);
		}
		private void speedUpButton_Click(object sender, EventArgs e)
		{
			// A step that does not parse leaves the speed unchanged.
			if (int.TryParse(speedAmountBox.Text, out int step))
			{
				SetSpeedUpDown(step);
			}
		}
		private void speedDownButton_Click(object sender, EventArgs e)
		{
			if (int.TryParse(speedAmountBox.Text, out int step))
			{
				SetSpeedUpDown(-step);
			}
		}
		#endregion
	}
}
