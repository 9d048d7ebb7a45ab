/*
 * Holds one entry of a position table: a motion command with its target position, speeds, times,
 * branch targets, loop settings, output set, trigger and push values, all kept as public fields.
 * Items move between three other forms: the motion libraries' ITEM_NODE structs through the
 * copyfrom and copyto overloads, one delimited text line through ToString and Parse in FILEINDEX
 * column order, and single cells through Value and Parsing2 in VIEWINDEX order. The value 65535
 * marks an unused command or branch, and clear() resets every table field except No to that value
 * or to zero. The Exist properties decode these sentinels and the bit layout of ptset, which
 * depends on MAX_PTOUTSET_COUNT.
 */
using PELRELIX;
using System;
using System.Collections.Generic;

namespace NetworkModule
{
	/// <summary>
	/// One row of the table. Among this class's methods, only the ITEM_NODE overloads of copyfrom
	/// write No, so clear, Parse and copyfrom(PTITEM) leave the slot number as it was.
	/// </summary>
	public class PTITEM
	{
        /// <summary>
        /// Header text for the number column, kept apart from PT_ITEM_NAMES, whose first entry is
        /// CMD.
        /// </summary>
        public const string PTITEMNAME_NO = "No.";                                                    

        public UInt16 No;//no,
        /// <summary>
        /// 65535 (INVALID_PT_NO) here means the item has no command; CmdExisted and IsEmpty are
        /// both derived from this field.
        /// </summary>
        public UInt16 command;//command,
        public Int32 position;//position,
        public UInt32 low_speed;//low_speed,
        public UInt32 high_speed;//high_speed,
        public UInt16 accel_time;//accel_time,
        public UInt16 decel_time;//decel_time,
        public UInt16 wait_time;//wait_time,
        public Boolean bContinue;//continue,
        public Boolean bCheck_INP;//check_inp,
        /// <summary>
        /// This field, jpt0 to jpt2, loop_jpt_no and loop_jpt_clear hold numbers of other items,
        /// and 65535 in any of them means no branch.
        /// </summary>
        public UInt16 jump_table_no;//jump_tabel_no,
        public UInt16 jpt0;//jpt0,
        public UInt16 jpt1;//jpt1,
        public UInt16 jpt2;//jpt2,
        /// <summary>
        /// Unlike the branch fields, this one uses 0 rather than 65535 to mean "no counting loop".
        /// </summary>
        public UInt16 loop_count;//loop_count,
        public UInt16 loop_jpt_no;//loop_jpt_no,
        public UInt16 loop_jpt_clear;//loop_jpt_clear,
        /// <summary>
        /// Bit-packed output set whose layout is chosen by MAX_PTOUTSET_COUNT; see Set_PTSET for
        /// how it is built.
        /// </summary>
        public UInt16 ptset;//ptset,
        public Int32 trigger_position;//trigger_position,
        public UInt16 trigger_on_time;//trigger_on_time,
        public UInt16 push_ratio;//push_ratio,
        public UInt32 push_speed;//push_speed,
        public Int32 push_position;//push_position,
        public UInt16 push_mode;//push_mode,

        /// <summary>
        /// clear, every copyfrom overload and Parse set this to !CmdExisted, so after those calls
        /// it is true exactly when command is 65535. The public setter can override it, and
        /// Parsing2 leaves it unchanged even when it rewrites command.
        /// </summary>
        bool bIsEmpty; //PT로딩할때, 비어있는 파일일때만 설정되는 것 .. 일반적인 경우에서는 CMD가 65535면 NOP이다.

        public bool IsEmpty { get => bIsEmpty; set { bIsEmpty = value;} }
        public bool CmdExisted { get => command != INVALID_PT_NO; }//NOP이 아닌지 확인.
        public bool JPTNo_Exist { get => jump_table_no != INVALID_PT_NO; }
        /// <summary>
        /// Compares with No + 1 cast back to UInt16; for example, No = 4 matches jump_table_no = 5,
        /// and No = 65535 wraps so that it matches 0.
        /// </summary>
        public bool JPTNo_IsNextNo { get => jump_table_no == (UInt16)(No+1); }
        public bool JPT0_Exist { get => jpt0 != INVALID_PT_NO; }
        public bool JPT1_Exist { get => jpt1 != INVALID_PT_NO; }
        public bool JPT2_Exist { get => jpt2 != INVALID_PT_NO; }        
        public bool CountingLoop_Exist { get => loop_count > 0; }
        public bool LoopJPTNo_Exist { get => loop_jpt_no != INVALID_PT_NO; }
        public bool ClearLoopCount_Exist { get => loop_jpt_clear != INVALID_PT_NO; }


        /// <summary>
        /// True for any nonzero ptset, including a sign with no output bits. For example, 8 in the
        /// three-output layout is true here, but PTOutEndSign_Exist is false because the low three
        /// bits are 0.
        /// </summary>
        public bool PTOutSet_Exist { get => ptset != 0; }        
        public UInt32 MAX_PTITEM_COUNT = 256;
        /// <summary>
        /// An instance field, not a constant, so it has to be set on each item before Set_PTSET or
        /// the sign and PTOut3 properties are used. At 3 or less, bits 0-2 are outputs and the bits
        /// from 3 up hold the sign; at 4 or more, bits 0-3 are outputs and the bits from 4 up hold
        /// the sign.
        /// </summary>
        public UInt32 MAX_PTOUTSET_COUNT = 3;//이게 3이냐 4냐에 따라 PTOUT=정의가 틀려진다.                

        /// <summary>
        /// Equals UInt16.MaxValue, the largest value the UInt16 item fields can hold, so it cannot
        /// collide with a smaller item number.
        /// </summary>
        public const UInt16 INVALID_PT_NO = (UInt16)65535;
        /// <summary>
        /// Sign code 0 in the upper bits together with at least one output bit. A start sign with
        /// no outputs gives ptset 0, which reads as no output set at all.
        /// </summary>
        public bool PTOutStartSign_Exist { get => (MAX_PTOUTSET_COUNT <= 3 && (ptset >> 3) == 0 && (ptset & 0x07) != 0) ||
                    (MAX_PTOUTSET_COUNT >= 4 && (ptset >> 4) == 0 && (ptset & 0x0f) != 0); }
        /// <summary>
        /// Three-output example: EndSign with PTOut0 and PTOut2 gives 1&lt;&lt;3 | 0x01 | 0x04 =
        /// 13, then 13&gt;&gt;3 = 1 and 13 &amp; 0x07 = 5, so this is true.
        /// </summary>
        public bool PTOutEndSign_Exist { get => (MAX_PTOUTSET_COUNT <= 3 && (ptset >> 3) == 1 && (ptset & 0x07) != 0) ||
                    (MAX_PTOUTSET_COUNT >= 4 && (ptset >> 4) == 1 && (ptset & 0x0f) != 0); }
        /// <summary>
        /// Four-output example: PassSign with PTOut3 gives 2&lt;&lt;4 | 0x08 = 40, then 40&gt;&gt;4
        /// = 2 and 40 &amp; 0x0f = 8, so this is true.
        /// </summary>
        public bool PTOutPassSign_Exist { get => (MAX_PTOUTSET_COUNT <= 3 && (ptset >> 3) == 2 && (ptset & 0x07) != 0) ||
                    (MAX_PTOUTSET_COUNT >= 4 && (ptset >> 4) == 2 && (ptset & 0x0f) != 0); }
        /// <summary>
        /// Bits 0-2 are output bits in both layouts, so these three tests do not consult
        /// MAX_PTOUTSET_COUNT.
        /// </summary>
        public bool PTOut0_Exist { get => (ptset & 0x01) != 0; }
        public bool PTOut1_Exist { get => (ptset & 0x02) != 0; }
        public bool PTOut2_Exist { get => (ptset & 0x04) != 0; }
        /// <summary>
        /// In the three-output layout, bit 3 is the low bit of the sign code (an end sign sets
        /// 0x08), so the count check keeps that bit from being read as output 3.
        /// </summary>
        public bool PTOut3_Exist { get => (MAX_PTOUTSET_COUNT >= 4 && (ptset & 0x08) != 0); }

        public bool PushMode_Exist { get => push_mode > 0; }

        /// <summary>
        /// Column order of the text line written by ToString and read by Parse. It differs from
        /// VIEWINDEX only in where CHECKINP sits (16 here, 8 there), so for example JUMP is 8 here
        /// and 9 in VIEWINDEX, and casting between the two enums would misalign columns.
        /// </summary>
        public enum FILEINDEX
        {
            //ASCII 파일저장용 index.
            //enum 순서, PTItemNames 순서 영향 큼. 엑셀저장등에도 순서 영향.
            CMD = 0,
            POSITION,
            LOWSPD,
            HIGHSPD,
            ACCEL,
            DECEL,
            WAIT,
            CONTINUE,
            JUMP,
            JPT0,
            JPT1,
            JPT2,
            LOOPCNT,
            LOOPJPT,
            LOOPCLEAR,
            PTSET,
            CHECKINP,
            TRIGGERPOS,
            TRIGGERTIME,
            PUSH_RATIO,
            PUSH_SPD,
            PUSH_POS,
            PUSH_MODE,
        }

        /// <summary>
        /// Column order used by Value and Parsing2 and followed by PT_ITEM_NAMES.
        /// </summary>
        public enum VIEWINDEX
        {
            CMD = 0,
            POSITION,
            LOWSPD,
            HIGHSPD,
            ACCEL,
            DECEL,
            WAIT,
            CONTINUE,
            CHECKINP,
            JUMP,
            JPT0,
            JPT1,
            JPT2,
            LOOPCNT,
            LOOPJPT,
            LOOPCLEAR,
            PTSET,
            TRIGGERPOS,
            TRIGGERTIME,
            PUSH_RATIO,
            PUSH_SPD,
            PUSH_POS,
            PUSH_MODE,
        }

        /// <summary>
        /// Listed in VIEWINDEX order: "Check Inpos" is the ninth entry, matching VIEWINDEX.CHECKINP
        /// = 8, so index i names the column for (VIEWINDEX)i.
        /// </summary>
        private static String[] PT_ITEM_NAMES = new String[]
        {
            "CMD",
            "Position",
            "Low Spd",
            "High Spd",
            "Accel",
            "Decel",
            "Wait Time",
            "Continuous",
            "Check Inpos",
            "JP Table No.",//Jump_Table_No를 JP table No라고 한다. 
            "JPT 0",
            "JPT 1",
            "JPT 2",
            "Loop Count",
            "Loop JP Table No.",
            "Loop Count Clear",
            "PT Set",//PTSET을 PT OUT SET이라고 한다. 
            "Trigger Pos",
            "Trigger Time",
            "Push Ratio",
            "Push Speed",
            "Push Position",
            "Push Mode",
        };

        /// <summary>
        /// Builds a new list on each call, so callers can change the returned list without touching
        /// the static array.
        /// </summary>
        public static List<String> PTItemNames { get => new List<string>(PT_ITEM_NAMES); }

        /// <summary>
        /// Starts from the cleared state, so a new item has no command, no branches, and IsEmpty
        /// set to true.
        /// </summary>
        public PTITEM()
        {
            clear();
        }

        /// <summary>
        /// Resets every table field except No: the command and branch fields go to 65535, the flags
        /// to false, and everything else to 0.
        /// </summary>
        public void clear()
        {
            command = INVALID_PT_NO;//command,
            position = 0;//position,
            low_speed = 0;//low_speed,
            high_speed = 0;//high_speed,
            accel_time = 0;//accel_time,
            decel_time = 0;//decel_time,
            wait_time = 0;//wait_time,
            bContinue = false;//continue,
            bCheck_INP = false;//check_inp,
            jump_table_no = INVALID_PT_NO;//jump_tabel_no,
            jpt0 = INVALID_PT_NO;//jpt0,
            jpt1 = INVALID_PT_NO;//jpt1,
            jpt2 = INVALID_PT_NO;//jpt2,
            loop_count = 0;//loop_count,
            loop_jpt_no = INVALID_PT_NO;//loop_jpt_no,
            loop_jpt_clear = INVALID_PT_NO;//loop_jpt_clear,
            ptset = 0;//ptset,
            trigger_position = 0;//trigger_position,
            trigger_on_time = 0;//trigger_on_time,
            push_ratio = 0;//push_ratio,
            push_speed = 0;//push_speed,
            push_position = 0;//push_position,
            push_mode = 0;//push_mode,
            // Because command was just set to 65535, this always leaves IsEmpty true.
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Packs a sign choice and output flags into ptset using the layout picked by
        /// MAX_PTOUTSET_COUNT.
        /// </summary>
        public void Set_PTSET(bool UsePTOut, bool StartSign, bool EndSign, bool PassSign, bool PTOut0, bool PTOut1, bool PTOut2, bool PTOut3)
        {
            // Turning the output set off clears every bit, whatever the other arguments say.
            if (UsePTOut == false){
                ptset = 0;
                return;
            }
            if(MAX_PTOUTSET_COUNT <= 3)
            {
                // The first true sign wins, in the order start, end, pass. If no sign is given,
                // the method returns and ptset keeps its previous value, even if output flags were
                // passed. PTOut3 is ignored in this layout.
                if (StartSign)
                    ptset = 0 << 3;
                else if (EndSign)
                    ptset = 1 << 3;
                else if (PassSign)
                    ptset = 2 << 3;
                else
                    return;
                if (PTOut0)
                    ptset |= 0x01;
                if (PTOut1)
                    ptset |= 0x02;
                if (PTOut2)
                    ptset |= 0x04;
            }
            else
            {
                // Same priority in the four-output layout, with the sign shifted to bit 4 so that
                // bit 3 is free for PTOut3.
                if (StartSign)
                    ptset = 0 << 4;
                else if (EndSign)
                    ptset = 1 << 4;
                else if (PassSign)
                    ptset = 2 << 4;
                else
                    return;
                if (PTOut0)
                    ptset |= 0x01;
                if (PTOut1)
                    ptset |= 0x02;
                if (PTOut2)
                    ptset |= 0x04;
                if (PTOut3)
                    ptset |= 0x08;
            }
        }
        

        /// <summary>
        /// Copies every table field but not No, so the target keeps its own slot number. The
        /// argument must not be null.
        /// </summary>
        public void copyfrom(PTITEM ptitem)
        {
            command = ptitem.command;
            position = ptitem.position;
            low_speed = ptitem.low_speed;
            high_speed = ptitem.high_speed;
            accel_time = ptitem.accel_time;
            decel_time = ptitem.decel_time;
            wait_time = ptitem.wait_time;
            bContinue = ptitem.bContinue;
            bCheck_INP = ptitem.bCheck_INP;
            jump_table_no = ptitem.jump_table_no;
            jpt0 = ptitem.jpt0;
            jpt1 = ptitem.jpt1;
            jpt2 = ptitem.jpt2;
            loop_count = ptitem.loop_count;
            loop_jpt_no = ptitem.loop_jpt_no;
            loop_jpt_clear = ptitem.loop_jpt_clear;
            ptset = ptitem.ptset;
            trigger_position = ptitem.trigger_position;
            trigger_on_time = ptitem.trigger_on_time;
            push_ratio = ptitem.push_ratio;
            push_speed = ptitem.push_speed;
            push_position = ptitem.push_position;
            push_mode = ptitem.push_mode;
            // IsEmpty is recomputed from the copied command rather than copied from the source.
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Loads from one of the three library ITEM_NODE structs and takes the slot number from
        /// iNo. The start speed maps to low_speed, the move speed to high_speed, wBranch to
        /// jump_table_no, the conditional branches to jpt0-jpt2, and wBranchAfterLoop and
        /// wLoopCountCLR to the two loop branch fields.
        /// </summary>
        public void copyfrom(UInt16 iNo, EziMOTIONPlusRLib.ITEM_NODE node)
        {            
            No = iNo;
            command = node.wCommand;
            position = node.lPosition;
            low_speed = node.dwStartSpd;
            high_speed = node.dwMoveSpd;
            accel_time = node.wAccelTime;
            decel_time = node.wDecelTime;
            wait_time = node.wWaitTime;
            // Any nonzero value in the node counts as true.
            bContinue = (node.wContinuous != 0);
            bCheck_INP = (node.bCheckInpos != 0);
            jump_table_no = node.wBranch;
            jpt0 = node.wCond_branch0;
            jpt1 = node.wCond_branch1;
            jpt2 = node.wCond_branch2;
            loop_count = node.wLoopCount;
            loop_jpt_no = node.wBranchAfterLoop;
            loop_jpt_clear = node.wLoopCountCLR;
            ptset = node.wPTSet;
            trigger_position = node.lTriggerPos;
            trigger_on_time = node.wTriggerOnTime;
            push_ratio = node.wPushRatio;
            push_speed = node.dwPushSpeed;
            push_position = node.lPushPosition;
            push_mode = node.wPushMode;
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Writes the fields back with the reverse of the copyfrom mapping. No and IsEmpty have no
        /// node field and are not written. The node is passed by ref so that the writes land in the
        /// caller's variable.
        /// </summary>
        public void copyto(ref EziMOTIONPlusRLib.ITEM_NODE node)
        {            
            node.wCommand = command;
            node.lPosition = position;
            node.dwStartSpd = low_speed;
            node.dwMoveSpd = high_speed;
            node.wAccelTime = accel_time;
            node.wDecelTime = decel_time;
            node.wWaitTime = wait_time;
            // Flags are stored as exactly 1 or 0.
            node.wContinuous = bContinue ? (UInt16)1 : (UInt16)0;
            node.bCheckInpos = bCheck_INP ? (UInt16)1 : (UInt16)0;
            node.wBranch = jump_table_no;
            node.wCond_branch0 = jpt0;
            node.wCond_branch1 = jpt1;
            node.wCond_branch2 = jpt2;
            node.wLoopCount = loop_count;
            node.wBranchAfterLoop = loop_jpt_no;
            node.wLoopCountCLR = loop_jpt_clear;
            node.wPTSet = ptset;
            node.lTriggerPos = trigger_position;
            node.wTriggerOnTime = trigger_on_time;
            node.wPushRatio = push_ratio;
            node.dwPushSpeed = push_speed;
            node.lPushPosition = push_position;
            node.wPushMode = push_mode;
        }

        /// <summary>
        /// Same field mapping as the other ITEM_NODE overloads, applied to this library's node
        /// type.
        /// </summary>
        public void copyfrom(UInt16 iNo, EziMOTIONPlusELib.ITEM_NODE node)
        {
            No = iNo;
            command = node.wCommand;
            position = node.lPosition;
            low_speed = node.dwStartSpd;
            high_speed = node.dwMoveSpd;
            accel_time = node.wAccelTime;
            decel_time = node.wDecelTime;
            wait_time = node.wWaitTime;
            bContinue = (node.wContinuous != 0);
            bCheck_INP = (node.bCheckInpos != 0);
            jump_table_no = node.wBranch;
            jpt0 = node.wCond_branch0;
            jpt1 = node.wCond_branch1;
            jpt2 = node.wCond_branch2;
            loop_count = node.wLoopCount;
            loop_jpt_no = node.wBranchAfterLoop;
            loop_jpt_clear = node.wLoopCountCLR;
            ptset = node.wPTSet;
            trigger_position = node.lTriggerPos;
            trigger_on_time = node.wTriggerOnTime;
            push_ratio = node.wPushRatio;
            push_speed = node.dwPushSpeed;
            push_position = node.lPushPosition;
            push_mode = node.wPushMode;
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Reverse of the copyfrom overload above for this node type; it also writes flags as 1 or
        /// 0.
        /// </summary>
        public void copyto(ref EziMOTIONPlusELib.ITEM_NODE node)
        {
            node.wCommand = command;
            node.lPosition = position;
            node.dwStartSpd = low_speed;
            node.dwMoveSpd = high_speed;
            node.wAccelTime = accel_time;
            node.wDecelTime = decel_time;
            node.wWaitTime = wait_time;
            node.wContinuous = bContinue ? (UInt16)1 : (UInt16)0;
            node.bCheckInpos = bCheck_INP ? (UInt16)1 : (UInt16)0;
            node.wBranch = jump_table_no;
            node.wCond_branch0 = jpt0;
            node.wCond_branch1 = jpt1;
            node.wCond_branch2 = jpt2;
            node.wLoopCount = loop_count;
            node.wBranchAfterLoop = loop_jpt_no;
            node.wLoopCountCLR = loop_jpt_clear;
            node.wPTSet = ptset;
            node.lTriggerPos = trigger_position;
            node.wTriggerOnTime = trigger_on_time;
            node.wPushRatio = push_ratio;
            node.dwPushSpeed = push_speed;
            node.lPushPosition = push_position;
            node.wPushMode = push_mode;
        }

        /// <summary>
        /// Same field mapping again, for the Modbus library's node type.
        /// </summary>
        public void copyfrom(UInt16 iNo, EziMOTIONModbusLib.ITEM_NODE node)
        {
            No = iNo;
            command = node.wCommand;
            position = node.lPosition;
            low_speed = node.dwStartSpd;
            high_speed = node.dwMoveSpd;
            accel_time = node.wAccelTime;
            decel_time = node.wDecelTime;
            wait_time = node.wWaitTime;
            bContinue = (node.wContinuous != 0);
            bCheck_INP = (node.bCheckInpos != 0);
            jump_table_no = node.wBranch;
            jpt0 = node.wCond_branch0;
            jpt1 = node.wCond_branch1;
            jpt2 = node.wCond_branch2;
            loop_count = node.wLoopCount;
            loop_jpt_no = node.wBranchAfterLoop;
            loop_jpt_clear = node.wLoopCountCLR;
            ptset = node.wPTSet;
            trigger_position = node.lTriggerPos;
            trigger_on_time = node.wTriggerOnTime;
            push_ratio = node.wPushRatio;
            push_speed = node.dwPushSpeed;
            push_position = node.lPushPosition;
            push_mode = node.wPushMode;
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Reverse of the Modbus copyfrom overload, with the same 1/0 encoding of the flags.
        /// </summary>
        public void copyto(ref EziMOTIONModbusLib.ITEM_NODE node)
        {
            node.wCommand = command;
            node.lPosition = position;
            node.dwStartSpd = low_speed;
            node.dwMoveSpd = high_speed;
            node.wAccelTime = accel_time;
            node.wDecelTime = decel_time;
            node.wWaitTime = wait_time;
            node.wContinuous = bContinue ? (UInt16)1 : (UInt16)0;
            node.bCheckInpos = bCheck_INP ? (UInt16)1 : (UInt16)0;
            node.wBranch = jump_table_no;
            node.wCond_branch0 = jpt0;
            node.wCond_branch1 = jpt1;
            node.wCond_branch2 = jpt2;
            node.wLoopCount = loop_count;
            node.wBranchAfterLoop = loop_jpt_no;
            node.wLoopCountCLR = loop_jpt_clear;
            node.wPTSet = ptset;
            node.lTriggerPos = trigger_position;
            node.wTriggerOnTime = trigger_on_time;
            node.wPushRatio = push_ratio;
            node.dwPushSpeed = push_speed;
            node.lPushPosition = push_position;
            node.wPushMode = push_mode;
        }

        /// <summary>
        /// Returns the boxed field for one view column. Unset flags, branch fields at 65535, and a
        /// loop count of 0 come back as an empty string instead of a number or false, so callers
        /// must handle string, bool and numeric results. An index outside the enum returns null.
        /// </summary>
        public object Value(VIEWINDEX index)
        {
            switch (index)
            {
                case VIEWINDEX.CMD:
                    // The command is returned raw, so an empty item yields 65535 here, while
                    // branch fields at 65535 yield an empty string.
                    return command;
                case VIEWINDEX.POSITION:
                    return position;
                case VIEWINDEX.LOWSPD:
                    return low_speed;
                case VIEWINDEX.HIGHSPD:
                    return high_speed;
                case VIEWINDEX.ACCEL:
                    return accel_time;
                case VIEWINDEX.DECEL:
                    return decel_time;
                case VIEWINDEX.WAIT:
                    return wait_time;
                case VIEWINDEX.CONTINUE:
                    // A set flag returns the bool true and an unset one returns an empty string,
                    // never false.
                    if (bContinue)
                        return true;
                    else
                        return "";
                case VIEWINDEX.CHECKINP:
                    if (bCheck_INP)
                        return true;
                    else
                        return "";
                case VIEWINDEX.JUMP:
                    if (jump_table_no != INVALID_PT_NO)
                        return jump_table_no;
                    else
                        return "";
                case VIEWINDEX.JPT0:
                    if (jpt0 != INVALID_PT_NO)
                        return jpt0;
                    else
                        return "";
                case VIEWINDEX.JPT1:
                    if (jpt1 != INVALID_PT_NO)
                        return jpt1;
                    else
                        return "";
                case VIEWINDEX.JPT2:
                    if (jpt2 != INVALID_PT_NO)
                        return jpt2;
                    else
                        return "";
                case VIEWINDEX.LOOPCNT:
                    if (loop_count > 0)
                        return loop_count;
                    else
                        return "";
                case VIEWINDEX.LOOPJPT:
                    if (loop_jpt_no != INVALID_PT_NO)
                        return loop_jpt_no;
                    else
                        return "";
                case VIEWINDEX.LOOPCLEAR:
                    if (loop_jpt_clear != INVALID_PT_NO)
                        return loop_jpt_clear;
                    else
                        return "";
                // ptset is returned as the packed number, not decoded into sign and outputs.
                case VIEWINDEX.PTSET:
                    return ptset;
                case VIEWINDEX.TRIGGERPOS:
                    return trigger_position;
                case VIEWINDEX.TRIGGERTIME:
                    return trigger_on_time;                
                case VIEWINDEX.PUSH_RATIO:
                    return push_ratio;
                case VIEWINDEX.PUSH_SPD:
                    return push_speed;
                case VIEWINDEX.PUSH_POS:
                    return push_position;
                case VIEWINDEX.PUSH_MODE:
                    return push_mode;
            }
            return null;
        }

        /// <summary>
        /// Parses one view cell into its field and returns whether the text was valid. Each
        /// TryParse writes directly into the field, and TryParse stores 0 or false when it fails,
        /// so invalid text such as "abc" for CMD sets command to 0 and returns false.
        /// </summary>
        public bool Parsing2(VIEWINDEX index, string str)
        {
            bool bRet = true;
            // A null or empty cell counts as success and leaves the field unchanged.
            if (str == null || str.Length <= 0)
                return bRet;
            switch (index)
            {
                case VIEWINDEX.CMD:
                    bRet = UInt16.TryParse(str, out command);
                    break;
                case VIEWINDEX.POSITION:
                    bRet = Int32.TryParse(str, out position);
                    break;
                case VIEWINDEX.LOWSPD:
                    bRet = UInt32.TryParse(str, out low_speed);
                    break;
                case VIEWINDEX.HIGHSPD:
                    bRet = UInt32.TryParse(str, out high_speed);
                    break;
                case VIEWINDEX.ACCEL:
                    bRet = UInt16.TryParse(str, out accel_time);
                    break;
                case VIEWINDEX.DECEL:
                    bRet = UInt16.TryParse(str, out decel_time);
                    break;
                case VIEWINDEX.WAIT:
                    bRet = UInt16.TryParse(str, out wait_time);
                    break;
                case VIEWINDEX.CONTINUE:
                    // Boolean.TryParse takes "true" or "false" in any case. Other text falls back
                    // to the integer rule below, and if that also fails the flag stays false from
                    // the failed bool parse.
                    bRet = Boolean.TryParse(str, out bContinue);
                    if (!bRet)//"0" || "1" 체크용.
                    {
                        int iContinue;
                        bRet = Int32.TryParse(str, out iContinue);
                        if(bRet)
                        {
                            // Only 0 and 1 are accepted as numbers. For example, "2" parses as an
                            // integer but the method returns false, with bContinue left false.
                            if (iContinue == 0)
                                bContinue = false;
                            else if (iContinue == 1)
                                bContinue = true;
                            else
                                bRet = false;
                        }
                    }
                    break;
                case VIEWINDEX.CHECKINP:
                    bRet = Boolean.TryParse(str, out bCheck_INP);
                    if (!bRet)//"0" || "1" 체크용.
                    {
                        int iCheck_INP;
                        bRet = Int32.TryParse(str, out iCheck_INP);
                        if (bRet)
                        {
                            if (iCheck_INP == 0)
                                bCheck_INP = false;
                            else if (iCheck_INP == 1)
                                bCheck_INP = true;
                            else
                                bRet = false;
                        }
                    }
                    break;
                case VIEWINDEX.JUMP:
                    // Entering 65535 here is how a branch is set back to "none", since that is
                    // INVALID_PT_NO.
                    bRet = UInt16.TryParse(str, out jump_table_no);
                    break;
                case VIEWINDEX.JPT0:
                    bRet = UInt16.TryParse(str, out jpt0);
                    break;
                case VIEWINDEX.JPT1:
                    bRet = UInt16.TryParse(str, out jpt1);
                    break;
                case VIEWINDEX.JPT2:
                    bRet = UInt16.TryParse(str, out jpt2);
                    break;
                case VIEWINDEX.LOOPCNT:
                    bRet = UInt16.TryParse(str, out loop_count);
                    break;
                case VIEWINDEX.LOOPJPT:
                    bRet = UInt16.TryParse(str, out loop_jpt_no);
                    break;
                case VIEWINDEX.LOOPCLEAR:
                    bRet = UInt16.TryParse(str, out loop_jpt_clear);
                    break;
                case VIEWINDEX.PTSET:
                    bRet = UInt16.TryParse(str, out ptset);
                    break;
                case VIEWINDEX.TRIGGERPOS:
                    bRet = Int32.TryParse(str, out trigger_position);
                    break;
                case VIEWINDEX.TRIGGERTIME:
                    bRet = UInt16.TryParse(str, out trigger_on_time);
                    break;                
                case VIEWINDEX.PUSH_RATIO:
                    bRet = UInt16.TryParse(str, out push_ratio);
                    break;
                case VIEWINDEX.PUSH_SPD:
                    bRet = UInt32.TryParse(str, out push_speed);
                    break;
                case VIEWINDEX.PUSH_POS:
                    bRet = Int32.TryParse(str, out push_position);
                    break;
                case VIEWINDEX.PUSH_MODE:
                    bRet = UInt16.TryParse(str, out push_mode);
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Rebuilds the item from one line in FILEINDEX order, starting from clear(), so columns
        /// that are missing or fail to parse keep their cleared defaults. tabstr must not be null.
        /// </summary>
        public void Parse(string tabstr)
        {
            clear();
            if(tabstr.Length > 0 )
            {
                // Newlines, tabs and commas all separate columns, so both the tab-plus-space text
                // from ToString and a comma-separated line are accepted. Leading spaces left on
                // tokens are accepted by the numeric TryParse calls.
                string[] toks=tabstr.Split(new char[]{'\n', '\r', '\t', ','});
                // Token i is treated as column (FILEINDEX)i. Tokens past the last column match no
                // case and are ignored, and the success flag from RawValueParse is not checked.
                for( int i=0; i<toks.Length; i++)
                    RawValueParse((FILEINDEX)i, toks[i]);
            }
            IsEmpty = !CmdExisted;
        }

        /// <summary>
        /// Writes all FILEINDEX columns as numbers joined by a tab and a space. For example, a
        /// cleared item begins "65535\t 0\t 0". Parse reads this form back.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            bool bFirst = false;
            // Enum.GetValues returns the values sorted by number, so the columns come out in
            // FILEINDEX order.
            foreach (FILEINDEX value in Enum.GetValues(typeof(FILEINDEX)))
            {
                // The separator goes before every column except the first, so the line has no
                // leading or trailing separator.
                if (bFirst)
                    str += "\t "; //공백이 꼭 필요함.
                else
                    bFirst = true;
                str += RawValueToString(value);
            }
            return str;
        }

        /// <summary>
        /// Parses one file column through a temporary, so unlike Parsing2, a failed token leaves
        /// the field's previous value. The return value reports whether the token parsed.
        /// </summary>
        private bool RawValueParse(FILEINDEX index, string token)
        {
            bool bRet = true;
            switch (index)
            {
                case FILEINDEX.CMD:
                    UInt16 cmd;
                    if (bRet = UInt16.TryParse(token, out cmd))
                        command = cmd;
                    break;
                case FILEINDEX.POSITION:
                    Int32 pos;
                    if (bRet = Int32.TryParse(token, out pos))
                        position = pos;
                    break;
                case FILEINDEX.LOWSPD:
                    UInt32 lspd;
                    if (bRet = UInt32.TryParse(token, out lspd))
                        low_speed = lspd;
                    break;
                case FILEINDEX.HIGHSPD:
                    UInt32 hspd;
                    if (bRet = UInt32.TryParse(token, out hspd))
                        high_speed = hspd;
                    break;
                case FILEINDEX.ACCEL:
                    UInt16 accel;
                    if (bRet = UInt16.TryParse(token, out accel))
                        accel_time=accel;
                    break;
                case FILEINDEX.DECEL:
                    UInt16 decel;
                    if (bRet = UInt16.TryParse(token, out decel))
                        decel_time = decel;
                    break;
                case FILEINDEX.WAIT:
                    UInt16 wait;
                    if (bRet = UInt16.TryParse(token, out wait))
                        wait_time = wait;
                    break;
                case FILEINDEX.CONTINUE:
                    bool bCont;
                    // If the bool parse fails, any integer is accepted and any nonzero value means
                    // true; this is looser than Parsing2, which rejects anything but 0 and 1.
                    if(bRet = Boolean.TryParse(token, out bCont))
                        bContinue = bCont;
                    else
                    {
                        int cont;
                        if (bRet = Int32.TryParse(token, out cont))
                            bContinue = (cont == 0) ? false : true;
                    }
                    break;
                case FILEINDEX.JUMP:
                    {
                        UInt16 jt_no;
                        if (bRet = UInt16.TryParse(token, out jt_no))
                            jump_table_no = jt_no;
                    }
                    break;
                case FILEINDEX.JPT0:
                    {
                        UInt16 jpt_0;
                        if (bRet = UInt16.TryParse(token, out jpt_0))
                            jpt0 = jpt_0;
                    }
                    break;
                case FILEINDEX.JPT1:
                    {
                        UInt16 jpt_1;
                        if (bRet = UInt16.TryParse(token, out jpt_1))
                            jpt1 = jpt_1;
                    }
                    break;
                case FILEINDEX.JPT2:
                    {
                        UInt16 jpt_2;
                        if (bRet = UInt16.TryParse(token, out jpt_2))
                            jpt2 = jpt_2;
                    }
                    break;
                case FILEINDEX.LOOPCNT:
                    {
                        UInt16 l_count;
                        if (bRet = UInt16.TryParse(token, out l_count))
                            loop_count = l_count;
                    }
                    break;
                case FILEINDEX.LOOPJPT:
                    {
                        UInt16 l_jt_no;
                        if (bRet = UInt16.TryParse(token, out l_jt_no))
                            loop_jpt_no = l_jt_no;
                    }
                    break;
                // The LOOPCLEAR column is read into ptset and the PTSET column into
                // loop_jpt_clear. RawValueToString writes them crossed the same way, so a
                // ToString/Parse round trip restores each field, and changing only one side would
                // swap the two values.
                case FILEINDEX.LOOPCLEAR:
                    {
                        UInt16 l_jt_clr;
                        if (bRet = UInt16.TryParse(token, out l_jt_clr))
                            ptset = l_jt_clr;
                    }
                    break;
                case FILEINDEX.PTSET:
                    {
                        UInt16 pt_set;
                        if (bRet = UInt16.TryParse(token, out pt_set))
                            loop_jpt_clear = pt_set;
                    }
                    break;
                // CHECKINP comes after PTSET in the file, unlike in the view order, and uses the
                // same bool-or-nonzero-integer rule as CONTINUE.
                case FILEINDEX.CHECKINP:
                    {
                        bool bCheck;
                        if( bRet = Boolean.TryParse(token, out bCheck))
                            bCheck_INP = bCheck;
                        else
                        {
                            int check_inp;
                            if (bRet = Int32.TryParse(token, out check_inp))
                                bCheck_INP = (check_inp == 0) ? false : true;
                        }
                    }
                    break;
                case FILEINDEX.TRIGGERPOS:
                    {
                        Int32 trig_pos;
                        if (bRet = Int32.TryParse(token, out trig_pos))
                            trigger_position = trig_pos;
                    }
                    break;
                case FILEINDEX.TRIGGERTIME:
                    {
                        UInt16 trig_time;
                        if (bRet = UInt16.TryParse(token, out trig_time))
                            trigger_on_time = trig_time;
                    }
                    break;
                case FILEINDEX.PUSH_RATIO:
                    {
                        UInt16 p_ratio;
                        if (bRet = UInt16.TryParse(token, out p_ratio))
                            push_ratio = p_ratio;
                    }
                    break;
                case FILEINDEX.PUSH_SPD:
                    {
                        UInt32 p_spd;
                        if (bRet = UInt32.TryParse(token, out p_spd))
                            push_speed = p_spd;
                    }
                    break;
                case FILEINDEX.PUSH_POS:
                    {
                        Int32 p_pos;
                        if (bRet = Int32.TryParse(token, out p_pos))
                            push_position = p_pos;
                    }
                    break;
                case FILEINDEX.PUSH_MODE:
                    {
                        UInt16 p_mode;
                        if (bRet = UInt16.TryParse(token, out p_mode))
                            push_mode = p_mode;
                    }
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Formats one file column as text. Flags become "1" or "0" and sentinels are written as
        /// 65535 rather than left blank. An index with no case returns an empty string.
        /// </summary>
        private string RawValueToString(FILEINDEX index)
        {
            string str = "";
            switch (index)
            {
                case FILEINDEX.CMD:
                    str = command.ToString();
                    break;
                case FILEINDEX.POSITION:
                    str = position.ToString();
                    break;
                case FILEINDEX.LOWSPD:
                    str = low_speed.ToString();
                    break;
                case FILEINDEX.HIGHSPD:
                    str = high_speed.ToString();
                    break;
                case FILEINDEX.ACCEL:
                    str = accel_time.ToString();                    
                    break;
                case FILEINDEX.DECEL:
                    str = decel_time.ToString();
                    break;
                case FILEINDEX.WAIT:
                    str = wait_time.ToString();
                    break;
                case FILEINDEX.CONTINUE:
                    // Written as a digit so that RawValueParse reads it through its integer
                    // fallback.
                    str = bContinue ? "1" : "0";
                    break;
                case FILEINDEX.JUMP:
                    str = jump_table_no.ToString();
                    break;
                case FILEINDEX.JPT0:
                    str = jpt0.ToString();
                    break;
                case FILEINDEX.JPT1:
                    str = jpt1.ToString();
                    break;
                case FILEINDEX.JPT2:
                    str = jpt2.ToString();
                    break;
                case FILEINDEX.LOOPCNT:
                    str = loop_count.ToString();
                    break;
                case FILEINDEX.LOOPJPT:
                    str = loop_jpt_no.ToString();
                    break;
                // Crossed to match RawValueParse: the LOOPCLEAR column carries ptset and the PTSET
                // column carries loop_jpt_clear.
                case FILEINDEX.LOOPCLEAR:
                    str = ptset.ToString();
                    break;
                case FILEINDEX.PTSET:
                    str = loop_jpt_clear.ToString();
                    break;
                case FILEINDEX.CHECKINP:
                    str = bCheck_INP ? "1" : "0";
                    break;
                case FILEINDEX.TRIGGERPOS:
                    str = trigger_position.ToString();
                    break;
                case FILEINDEX.TRIGGERTIME:
                    str = trigger_on_time.ToString();
                    break;
                case FILEINDEX.PUSH_RATIO:
                    str = push_ratio.ToString();
                    break;
                case FILEINDEX.PUSH_SPD:
                    str = push_speed.ToString();
                    break;
                case FILEINDEX.PUSH_POS:
                    str = push_position.ToString();
                    break;
                case FILEINDEX.PUSH_MODE:
                    str = push_mode.ToString();
                    break;
            }
            return str;
        }
	}
}
