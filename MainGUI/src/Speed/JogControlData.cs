/*
 * Holds a jog control's label text, description and optional initial, maximum and minimum values
 * taken from a ModelDescGuiItem, and checks or clamps numbers against the limits that are set.
 * Each limit has a flag that is true only when its text parsed as a ushort, and limits whose flag
 * is false are ignored.
 */
using NetworkModule;

namespace MainGUI.Speed
{
    public class JogControlData
    {
        /// <summary>
        /// 控件的Text栏
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// 提示文字
        /// </summary>
        public string Desc { get; private set; }

        /// <summary>
        /// True: InitVal can be used.
        /// </summary>
        public bool IsInitialAvailable { get; private set; }
        /// <summary>
        /// 初始值
        /// </summary>
        public int InitVal { get; private set; }

        /// <summary>
        /// True: MaxVal can be used.
        /// </summary>
        public bool IsMaxAvailable { get; private set; }
        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxVal { get; private set; }

        /// <summary>
        /// True: MinVal can be used.
        /// </summary>
        public bool IsMinAvailable { get; private set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public int MinVal { get; private set; }

        /// <summary>
        /// 使用者的设定值
        /// </summary>
        public int Value { get; private set; }

        public JogControlData()
        {
            Text = string.Empty;
            Desc = string.Empty;
            IsInitialAvailable = false;
            InitVal = 0;
            IsMaxAvailable = false;
            // MaxVal starts at 65535, but IsMaxAvailable is false, so no maximum is applied.
            MaxVal = ushort.MaxValue;
            IsMinAvailable = false;
            MinVal = 0;
            Value = 0;
        }

        public JogControlData(ModelDescGuiItem desc)
        {
            Init(desc);
        }

        public void Init(ModelDescGuiItem desc)
        {
            Text = desc.Text;
            Desc = desc.Desc;

            ushort val;
            // When parsing fails, val is 0, so the value is stored as 0 and its flag is false. For
            // example, MaxValue "abc" gives MaxVal 0 and IsMaxAvailable false. Value is not set
            // here and stays 0.
            IsInitialAvailable = ushort.TryParse(desc.InitValue, out val);
            InitVal = val;

            IsMaxAvailable = ushort.TryParse(desc.MaxValue, out val);
            MaxVal = val;

            IsMinAvailable = ushort.TryParse(desc.MinValue, out val);
            MinVal = val;
        }

        /// <summary>
        /// False when the value is outside any limit that is set. For example, with Min 10 and Max
        /// 100, 5 gives false and 50 gives true.
        /// </summary>
        public bool ValidateRange(ushort value)
        {
            bool result = true;
            if (IsMaxAvailable && value > MaxVal)
            {
                result = false;
            }
            if (IsMinAvailable && value < MinVal)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Clamps to the limits that are set, checking the maximum first. For example, with Max
        /// 100, 150 gives 100; with Min 10, 3 gives 10. If Min is greater than Max, a value above
        /// Max returns MaxVal.
        /// </summary>
        public int ApplyRange(int value)
        {
            if (IsMaxAvailable && value > MaxVal)
            {
                return MaxVal;
            }
            else if (IsMinAvailable && value < MinVal)
            {
                return MinVal;
            }
            return value;
        }
    }
}
