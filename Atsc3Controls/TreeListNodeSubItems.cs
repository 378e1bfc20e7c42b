/*
 * Defines typed editors for the cells of an IntegralUI TreeListView node. Most let the user pick
 * one value from a fixed list through a combo-box base. Two edit numbers through a numeric up-down
 * base, and one holds plain text. Each combo subclass passes a value array and a label array of
 * the same length to the base Init, then exposes a property that casts the base's SelectedObject
 * back to its own type. The numeric subclasses pass bounds, steps and their own text-conversion
 * delegates to Init and override GetTextForSubItem, where a non-empty ErrorInfo always takes
 * priority over the number.
 */
using System;
using Atsc3Config;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// Offers sixteen pilot-pattern choices, and each label repeats its enum member's name in the
    /// same order as the value array.
    /// </summary>
    public class EvdariaSubItemPilotPattern : EvdariaSubItemWithComboBox
    {
        public tPilotPattern PilotPattern
        {
            // The unboxing cast needs SelectedObject to hold a tPilotPattern or a value of its
            // underlying type; any other boxed type makes the cast throw.
            get { return (tPilotPattern)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemPilotPattern(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tPilotPattern value, int width, string toolTipTxt)
        {
            // Both arrays list the choices in the same order, so adding a choice means inserting
            // into both arrays at the same position to keep them the same length.
            Init(parent, new object[] {tPilotPattern.SP3_2, tPilotPattern.SP3_4, tPilotPattern.SP4_2, tPilotPattern.SP4_4,
                                tPilotPattern.SP6_2, tPilotPattern.SP6_4, tPilotPattern.SP8_2, tPilotPattern.SP8_4,
                                tPilotPattern.SP12_2, tPilotPattern.SP12_4, tPilotPattern.SP16_2, tPilotPattern.SP16_4, 
                                tPilotPattern.SP24_2, tPilotPattern.SP24_4, tPilotPattern.SP32_2, tPilotPattern.SP32_4},
                new string[] {"SP3_2", "SP3_4", "SP4_2", "SP4_4", "SP6_2", "SP6_4", "SP8_2", "SP8_4",
                            "SP12_2", "SP12_4", "SP16_2", "SP16_4", "SP24_2", "SP24_4", "SP32_2", "SP32_4"}, 
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemMiso  : EvdariaSubItemWithComboBox
    {
        public tMiso Miso
        {
            get { return (tMiso)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemMiso(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tMiso value, int width, string toolTipTxt)
        {
            // Three choices; the first label is the word None, while the other two show only the
            // number.
            Init(parent, new object[] {tMiso.None, tMiso.UP64, tMiso.UP256},
                new string[] {"None", "64", "256"}, 
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemMisoNumTx : EvdariaSubItemWithComboBox
    {
        public int MisoNumTx
        {
            // The choices are boxed int values, so the cast succeeds only while SelectedObject
            // holds an int; a boxed long or string would throw.
            get { return (int)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemMisoNumTx(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, int value, int width, string toolTipTxt)
        {
            // Only 2, 3 and 4 are offered; the value passed in goes to Init without being checked
            // here against this list.
            Init(parent, new object[] { 2, 3, 4 }, new string[] { "2", "3", "4" }, value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemMimoMode : EvdariaSubItemWithComboBox
    {
        public tMimoMode MimoMode
        {
            get { return (tMimoMode)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemMimoMode(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tMimoMode value, int width, string toolTipTxt)
        {
            // Labels are display forms rather than enum names, for example NO_MIMO shows as No
            // MIMO.
            Init(parent, new object[] { tMimoMode.NO_MIMO, tMimoMode.MIXED, tMimoMode.MIMO},
                new string[] { "No MIMO", "Mixed", "MIMO" },
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemModulation : EvdariaSubItemWithComboBox
    {
        public tPlpModulation Modulation
        {
            get { return (tPlpModulation)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemModulation(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tPlpModulation value, int width, string toolTipTxt)
        {
            // Labels are display forms, not the enum member names; QAM16, for example, shows as
            // 16-QAM.
            Init(parent, new object[] {tPlpModulation.QPSK, tPlpModulation.QAM16, tPlpModulation.QAM64, tPlpModulation.QAM256, tPlpModulation.QAM1K, tPlpModulation.QAM4K },
                new string[] {"QPSK", "16-QAM", "64-QAM",  "256-QAM", "1K-QAM", "4K-QAM " }, 
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemCoderate : EvdariaSubItemWithComboBox
    {
        public tPlpCodeRate Coderate
        {
            get { return (tPlpCodeRate)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemCoderate(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tPlpCodeRate value, int width, string toolTipTxt)
        {
            // Twelve rates from 2/15 to 13/15 in ascending order, each labelled with the fraction
            // its enum member spells out.
            Init(parent, new object[] {tPlpCodeRate.CODE_2_15, tPlpCodeRate.CODE_3_15, tPlpCodeRate.CODE_4_15, 
            tPlpCodeRate.CODE_5_15, tPlpCodeRate.CODE_6_15, tPlpCodeRate.CODE_7_15,
            tPlpCodeRate.CODE_8_15, tPlpCodeRate.CODE_9_15, tPlpCodeRate.CODE_10_15,
            tPlpCodeRate.CODE_11_15, tPlpCodeRate.CODE_12_15, tPlpCodeRate.CODE_13_15},
            new string[] {"2/15", "3/15", "4/15", "5/15", "6/15", "7/15", "8/15", "9/15", "10/15", "11/15", "12/15", "13/15" }, 
            value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemFecSize : EvdariaSubItemWithComboBox
    {
        public tFecCodeLength FecSize
        {
            get { return (tFecCodeLength)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemFecSize(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tFecCodeLength value, int width, string toolTipTxt)
        {
            Init(parent, new object[] { tFecCodeLength.FEC_CODELENGTH_16K, tFecCodeLength.FEC_CODELENGTH_64K},
                new string[] { "16K", "64K"},
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemFecOuter : EvdariaSubItemWithComboBox
    {
        public tFecOuterCode FecOuter
        {
            get { return (tFecOuterCode)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemFecOuter(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tFecOuterCode value, int width, string toolTipTxt)
        {
            // None is listed last here, unlike the MISO and TI lists, where it comes first.
            Init(parent, new object[] {tFecOuterCode.BCH, tFecOuterCode.CRC, tFecOuterCode.FEC_OUTER_NONE},
                new string[] {"BCH", "CRC", "None"}, 
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemTiMode : EvdariaSubItemWithComboBox
    {
        public tTiMode TiMode
        {
            get { return (tTiMode)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemTiMode(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tTiMode value, int width, string toolTipTxt)
        {
            Init(parent, new object[] { tTiMode.NONE, tTiMode.CTI, tTiMode.HTI },
                new string[] {"None", "CTI", "HTI" },
                value, width, toolTipTxt);
        }
    }

    public class EvdariaSubItemCtiDepth : EvdariaSubItemWithComboBox
    {
        public tCtiDepth CtiDepth
        {
            get { return (tCtiDepth)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemCtiDepth(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tCtiDepth value, int width, string toolTipTxt)
        {
            Init(parent, new object[] { tCtiDepth.CTI_DEPTH_512, tCtiDepth.CTI_DEPTH_724, tCtiDepth.CTI_DEPTH_887, tCtiDepth.CTI_DEPTH_1024 },
                new string[] { "512", "724", "887", "1024" },
                value, width, toolTipTxt);
        }
    }

    /// <summary>
    /// Integer editor with a step of 1. Display text comes from up to two optional delegates.
    /// m_DecToText1 serves both the conversion handed to Init and the cell text. m_DecToText2, when
    /// set, overrides it for the cell text only.
    /// </summary>
    public class EvdariaSubItemUpDownNum : EvdariaSubItemWithNumUpDown
    {
        private int m_MinValue;
        private int m_MaxValue;
        private EvdariaNumUpDown.DecToTextConvertor m_DecToText1;
        private EvdariaNumUpDown.DecToTextConvertor m_DecToText2;

        /// <summary>
        /// Reading uses Decimal.ToInt32, which drops any fractional part toward zero and throws
        /// OverflowException when Value lies outside the int range.
        /// </summary>
        public int Number
        {
            get { return Decimal.ToInt32(this.Value); }
            set { this.Value = value; }
        }

        /// <summary>
        /// The three constructors differ only in which converters they store; each calls Init with
        /// a step of 1, the given bounds and initial value, and the TextToDecimal and local
        /// DecimalToText delegates.
        /// </summary>
        public EvdariaSubItemUpDownNum(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, int initVal, int minVal, int maxVal, int width, string toolTipTxt, EvdariaNumUpDown.DecToTextConvertor decToText1, EvdariaNumUpDown.DecToTextConvertor decToText2)
        {
            int stepVal = 1;
            m_MinValue = minVal;
            m_MaxValue = maxVal;
            m_DecToText1 = decToText1;
            m_DecToText2 = decToText2;
            Init(parent, stepVal, stepVal, false, minVal, maxVal, initVal, 1, new EvdariaNumUpDown.TextToDecConvertor(TextToDecimal), new EvdariaNumUpDown.DecToTextConvertor(DecimalToText), width, toolTipTxt);
        }

        public EvdariaSubItemUpDownNum(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, int initVal, int minVal, int maxVal, int width, string toolTipTxt, EvdariaNumUpDown.DecToTextConvertor decToText)
        {
            int stepVal = 1;
            m_MinValue = minVal;
            m_MaxValue = maxVal;
            m_DecToText1 = decToText;
            m_DecToText2 = null;
            Init(parent, stepVal, stepVal, false, minVal, maxVal, initVal, 1, new EvdariaNumUpDown.TextToDecConvertor(TextToDecimal), new EvdariaNumUpDown.DecToTextConvertor(DecimalToText), width, toolTipTxt);
        }

        public EvdariaSubItemUpDownNum(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, int initVal, int minVal, int maxVal, int width, string toolTipTxt)
        {
            int stepVal = 1;
            m_MinValue = minVal;
            m_MaxValue = maxVal;
            m_DecToText1 = null;
            m_DecToText2 = null;
            Init(parent, stepVal, stepVal, false, minVal, maxVal, initVal, 1, new EvdariaNumUpDown.TextToDecConvertor(TextToDecimal), new EvdariaNumUpDown.DecToTextConvertor(DecimalToText), width, toolTipTxt);
        }

        /// <summary>
        /// Values below the minimum render as a dash before any custom converter is consulted.
        /// Otherwise the first converter's text and success flag are returned unchanged. The
        /// fallback format groups digits, so 1234567 gives 1,234,567 under a culture with comma
        /// grouping, and 0 gives 0 because the last placeholder is a 0.
        /// </summary>
        private bool DecimalToText(decimal dec, ref string txt)
        {
            if (dec < m_MinValue) { txt = "-"; return true; }
            if (m_DecToText1 != null)
                return m_DecToText1(dec, ref txt);

            txt = dec.ToString("#,###,####,##0");
            return true;
        }

        protected override string GetTextForSubItem()
        {
            string txt = null;
            // A non-empty error message replaces the number entirely.
            if (ErrorInfo != null && ErrorInfo != "") return ErrorInfo;

            // A disabled cell, or a value below the minimum, shows a dash whichever converters are
            // set.
            if ((this.Enabled == false) || (this.Number < m_MinValue))
                return "-";
            
            // The converters' bool results are ignored here; if the chosen converter leaves txt
            // untouched, null is returned, because txt starts as null.
            if (m_DecToText2 != null)
                m_DecToText2(this.Number, ref txt);
            else if (m_DecToText1 != null)
                m_DecToText1(this.Number, ref txt);
            else
                txt = this.Number.ToString("#,###,####,##0");
            return txt;
        }

    }

    /// <summary>
    /// Decimal-backed editor for a double. Both of its text paths switch to scientific notation
    /// when the magnitude is below 0.01 or at least 1000.
    /// </summary>
    public class EvdariaSubItemUpDownDouble : EvdariaSubItemWithNumUpDown
    {
        private decimal m_MinValue;
        private decimal m_MaxValue;

        /// <summary>
        /// Writing goes through the Decimal(Double) constructor, which keeps at most 15 significant
        /// digits and throws OverflowException for NaN, infinities or values beyond the decimal
        /// range.
        /// </summary>
        public double Level
        {
            get { return Decimal.ToDouble(this.Value); }
            set { this.Value = new decimal(value); }
        }

        public EvdariaSubItemUpDownDouble(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, double initVal, double minVal, double maxVal, int width, string toolTipTxt)
        {
            m_MinValue = new decimal(minVal);
            m_MaxValue = new decimal(maxVal);
            decimal val = new decimal(initVal);
 
            // Here 0.01 goes in the first step slot and 10 in the second, with 100 in the slot
            // where the integer editor passes 1; SetParams repeats the same argument layout.
            decimal stepVal = new decimal(10);
            decimal bigStepVal = new decimal(0.01);
            Init(parent, bigStepVal, stepVal, false, m_MinValue, m_MaxValue, val, 100, new EvdariaNumUpDown.TextToDecConvertor(TextToDecimal), new EvdariaNumUpDown.DecToTextConvertor(DecimalToText), width, toolTipTxt);
        }

        /// <summary>
        /// Replaces the bounds and current value after construction, using the same step values as
        /// the constructor; the stored bounds are updated before the base call.
        /// </summary>
        public void SetParams(double initVal, double minVal, double maxVal)
        {
            m_MinValue = new decimal(minVal);
            m_MaxValue = new decimal(maxVal);
            decimal val = new decimal(initVal);

            decimal stepVal = new decimal(10);
            decimal bigStepVal = new decimal(0.01);
            base.SetParams(bigStepVal, stepVal, false, m_MinValue, m_MaxValue, val, 100);
        }

        private bool DecimalToText(decimal dec, ref string txt)
        {
            double val = decimal.ToDouble(dec);
            // Zero skips the logarithm, since Log10(0) is negative infinity and would otherwise
            // select scientific form; it falls through to #0.## and shows 0.
            if (dec != 0)
            {
                double e = Math.Log10(Math.Abs(val));
                // For example, 1500 gives an e of about 3.18, so the text is 1.5e+3; 0.005 gives
                // about -2.3 and shows 5.0e-3; 12.5 stays 12.5.
                if ((e < -2) | (e >= 3))
                { txt = val.ToString("0.0#e+0"); return true; }
            }
            txt = val.ToString("#0.##");
            return true;
        }

        protected override string GetTextForSubItem()
        {
            if (this.ErrorInfo != null && this.ErrorInfo!="") 
                return this.ErrorInfo;

            // Unlike the integer editor, there is no minimum check here: any enabled value is
            // formatted, repeating the rules of DecimalToText, including the zero case.
            if (this.Enabled == false) return "-";

            double val = decimal.ToDouble(this.Value);
            if (this.Value != 0)
            {
                double e = Math.Log10(Math.Abs(val));
                if ((e < -2) | (e >= 3)) { return val.ToString("0.0#e+0"); }
            }
            return val.ToString("#0.##");
        }
    }

    public class EvdariaSubItemCmPathType : EvdariaSubItemWithComboBox
    {
        public tCmType CmPathType
        {
            get { return (tCmType)this.SelectedObject; }
            set { this.SelectedObject = value; }
        }

        public EvdariaSubItemCmPathType(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tCmType value, int width, string toolTipTxt)
        {
            // Labels repeat the enum member names exactly.
            Init(parent, new object[] { tCmType.CONSTANT_DELAY, tCmType.CONSTANT_DOPPLER, tCmType.RAYLEIGH_JAKES, tCmType.RAYLEIGH_GAUSSIAN},
                new string[] { "CONSTANT_DELAY", "CONSTANT_DOPPLER", "RAYLEIGH_JAKES", "RAYLEIGH_GAUSSIAN" },
                value, width, toolTipTxt);
        }
    }    
    
   

    /// <summary>
    /// Text-only cell with no editing control; ItemInfo reads and writes the base TextValue, and
    /// the constructor hands its arguments straight to the base.
    /// </summary>
    public class EvdariaSubItemItemInfo : EvdariaSubItemWithoutControl
    {
        public string ItemInfo
        {
            get { return this.TextValue; }
            set { this.TextValue = value; }
        }
        public EvdariaSubItemItemInfo(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, string value, int width)
            : base(parent, value, width)
        {
        }
    }
}
