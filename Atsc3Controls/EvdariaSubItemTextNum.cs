/*
 * Edits a non-negative integer no larger than a given maximum in a text-box sub-item, with "-"
 * standing for -1, meaning no value. Number converts between the stored text and an int: writes
 * turn negatives into "-", reads parse through ConvertToMyType. The display overrides show an
 * error text first, then the number, otherwise "-".
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using System.Windows.Forms;

namespace Atsc3Controls
{
    // --------------------------------------------------------
    // class EvdariaSubItemTextNum:
    // --------------------------------------------------------
    //  
    public class EvdariaSubItemTextNum : EvdariaSubItemWithTextBox
    {
        #region ----- Properties -----
        /// <summary>
        /// Upper bound for accepted numbers; zero until the constructor sets it.
        /// </summary>
        private int m_MaxValue;
        public int Number
        {
            get
            {
                object value = null;
                ConvertToMyType(TextValue, ref value);
                // Unboxing fails if TextValue cannot be converted, e.g. a number above m_MaxValue,
                // since value stays null.
                return (int)value;
            }
            set
            {
                TextValue = IntValueToString(value);
            }
        }
        #endregion ----- Properties -----

        #region ----- ctor and base overrides -----

        /// <summary>
        /// The base starts with "-", so the text holds a valid value before the maximum and the
        /// real number are set.
        /// </summary>
        public EvdariaSubItemTextNum(TreeListViewNode parent, int initVal, int maxValue, int width, string toolTipTxt) : base(parent, IntValueToString(-1), width, 8, System.Windows.Forms.HorizontalAlignment.Right, toolTipTxt)
        {
            bool incomplete = true;
            try
            {
                // The maximum is set before Number, so any conversion of the new text is checked
                // against it rather than against zero.
                m_MaxValue = maxValue;
                Number = initVal;
                incomplete = false;
            }
            finally
            {
                if (incomplete)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Error text wins; otherwise an enabled item with Number 5 shows "5", while a disabled
        /// item or Number -1 shows "-".
        /// </summary>
        protected override string GetTextForSubItem()
        {
            if (ErrorInfo != null && ErrorInfo != "")
                return ErrorInfo;
            else if (Enabled && (Number >= 0))
                return Number.ToString();
            else
                return "-";
        }

        /// <summary>
        /// Unlike the sub-item text, the text box ignores Enabled and error text and shows only the
        /// number or "-".
        /// </summary>
        protected override string GetTextForTextBox()
        {
            if (Number < 0)
                return "-";
            else
                return Number.ToString();
        }


        /// <summary>
        /// "-" maps to -1; other text must parse and lie in 0..m_MaxValue, so with a maximum of
        /// 100, "250" and "-3" both return false and obj stays unchanged.
        /// </summary>
        protected override bool ConvertToMyType(string txt, ref object obj)
        {
            if (txt == "-")
            {
                obj = -1;
                return true;
            }
            int number = 0;
            if (Helper.TextToInt(txt, ref number))
            {
                if (number >= 0 && number <= m_MaxValue)
                {
                    obj = number;
                    return true;
                }
            }
            return false;
        }
        #endregion ----- ctor and base overrides -----

        /// <summary>
        /// Every negative collapses to "-", so setting Number to -5 reads back as -1.
        /// </summary>
        private static string IntValueToString(int value)
        {
            if (value < 0) return "-";
            return value.ToString();
        }
    } // class EvdariaSubItemTextNum
}
