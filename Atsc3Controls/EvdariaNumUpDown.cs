/*
 * Keeps a decimal value and shows it in a text box; the arrow buttons, the step keys and typed
 * text all change it. Step clamps the current value plus a step into min..max, and EndEdit parses
 * the typed text; both pass the result to Commit. Commit rounds it, drops it if unchanged or out
 * of range, asks the ValueChanged handlers, and always redraws the text, so any refused input is
 * replaced by the stored value. Until Init runs, the range is the whole decimal range and both
 * steps are 1.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// A number box with up/down buttons. The up/down buttons and keys step by the small step,
    /// Page Up/Down by the big step; typed text is taken on Enter or when the box is left. Values
    /// are kept within min..max and rounded to 1/scale. A new value is raised as ValueChanged (a
    /// decimal). Optional converters format the value and parse the typed text.
    /// </summary>
    public class EvdariaNumUpDown : EvdariaControlBase
    {
        /// <summary>
        /// When set, TextToDecConvertor replaces the built-in parsing entirely and its false
        /// rejects the text; DecToTextConvertor returning false falls back to the default format.
        /// </summary>
        public delegate bool DecToTextConvertor(decimal dec, ref string txt);
        public delegate bool TextToDecConvertor(string txt, ref decimal dec);

        private TextBox m_TextBox;
        private Button m_UpButton;
        private Button m_DownButton;
        private decimal m_SmallStep = 1;
        private decimal m_BigStep = 1;
        private bool m_HexAllowed;
        private decimal m_Min = decimal.MinValue;
        private decimal m_Max = decimal.MaxValue;
        private decimal m_Value;
        /// <summary>
        /// Values are rounded to multiples of 1 / m_Scale: 1 keeps whole numbers, 100 keeps
        /// hundredths.
        /// </summary>
        private int m_Scale = 1;
        private TextToDecConvertor m_TextToDec;
        private DecToTextConvertor m_DecToText;

        public EvdariaNumUpDown()
        {
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Right;
            buttons.Width = 16;
            m_UpButton = new Button();
            m_UpButton.Name = "up";
            m_DownButton = new Button();
            m_DownButton.Name = "down";
            // Dock layout handles the last-added control first, so adding down before up puts the
            // up button at the top.
            foreach (Button button in new[] { m_DownButton, m_UpButton })
            {
                button.Dock = DockStyle.Top;
                button.Height = 10;
                button.FlatStyle = FlatStyle.Flat;
                button.TabStop = false;
                button.Paint += OnButtonPaint;
                buttons.Controls.Add(button);
            }
            m_UpButton.Click += OnUpButtonClick;
            m_DownButton.Click += OnDownButtonClick;

            m_TextBox = new TextBox();
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.TextAlign = HorizontalAlignment.Right;
            m_TextBox.BackColor = BackGroundColor;
            m_TextBox.KeyDown += OnTextBoxKeyDown;
            m_TextBox.Leave += OnTextBoxLeave;

            // The Fill text box is added first so it is laid out last and takes the width the
            // right-docked button panel leaves.
            Controls.Add(m_TextBox);
            Controls.Add(buttons);
            ShowValue();
        }

        public void Init(decimal smallStep, decimal bigStep, bool hexAllowed, decimal min, decimal max, decimal value, int scale,
            TextToDecConvertor textToDec, DecToTextConvertor decToText, string toolTipText)
        {
            m_SmallStep = smallStep;
            m_BigStep = bigStep;
            m_HexAllowed = hexAllowed;
            m_Min = min;
            m_Max = max;
            // The start value is not clamped or rounded here and raises no ValueChanged.
            m_Value = value;
            // Commit divides by the scale, so zero or a negative scale becomes 1.
            m_Scale = scale > 0 ? scale : 1;
            m_TextToDec = textToDec;
            m_DecToText = decToText;
            ToolTipText = toolTipText;
            m_ToolTip.SetToolTip(m_TextBox, toolTipText);
            ShowValue();
        }

        public decimal GetValue()
        {
            return m_Value;
        }

        // Shows a value; raises no ValueChanged.
        public void SetValue(decimal value)
        {
            m_Value = value;
            ShowValue();
        }

        public void GetParams(ref decimal smallStep, ref decimal bigStep, ref bool hexAllowed, ref decimal min, ref decimal max,
            ref decimal value, ref int scale)
        {
            smallStep = m_SmallStep;
            bigStep = m_BigStep;
            hexAllowed = m_HexAllowed;
            min = m_Min;
            max = m_Max;
            value = m_Value;
            scale = m_Scale;
        }

        private void OnUpButtonClick(object sender, EventArgs e)
        {
            Step(m_SmallStep);
        }

        private void OnDownButtonClick(object sender, EventArgs e)
        {
            Step(-m_SmallStep);
        }

        private void OnTextBoxLeave(object sender, EventArgs e)
        {
            EndEdit();
        }

        // Takes the typed text.
        internal void EndEdit()
        {
            decimal value = 0;
            if (ParseText(m_TextBox.Text, ref value))
                Commit(value);
            else
                ShowValue();
        }

        private bool ParseText(string txt, ref decimal value)
        {
            // A converter replaces the trimming and the hex handling below.
            if (m_TextToDec != null)
                return m_TextToDec(txt, ref value);
            txt = txt.Trim();
            // With hex allowed, "0x1F" parses as 31; the prefix is case-insensitive and the digits
            // are read in the invariant culture.
            if (m_HexAllowed && txt.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                long hex;
                if (!long.TryParse(txt.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex))
                    return false;
                value = hex;
                return true;
            }
            // NumberStyles.Any accepts the current culture's group separators, currency symbol,
            // exponents and parentheses.
            return decimal.TryParse(txt, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
        }

        private void Step(decimal delta)
        {
            // Steps clamp rather than fail: with min 0, max 10 and value 9, a step of 5 gives
            // Min(10, 14) = 10. At 10 a further step yields 10 again, and Commit drops it as
            // unchanged.
            Commit(Math.Max(m_Min, Math.Min(m_Max, m_Value + delta)));
        }

        private void Commit(decimal value)
        {
            // Math.Round on a decimal rounds halves to even: with scale 100, 0.125 becomes 12.5,
            // then 12, then 0.12.
            value = Math.Round(value * m_Scale) / m_Scale;
            // Typed values outside min..max are refused, not clamped, and a handler that refuses
            // keeps the old value.
            if (value != m_Value && value >= m_Min && value <= m_Max && RaiseValueChanged(value))
                m_Value = value;
            // The redraw runs even when nothing changed, so refused or rounded text shows the
            // stored value again.
            ShowValue();
        }

        private void ShowValue()
        {
            string txt = null;
            if (m_DecToText == null || !m_DecToText(m_Value, ref txt))
                txt = m_Value.ToString(CultureInfo.CurrentCulture);
            m_TextBox.Text = txt;
        }

        // A small arrow on each button.
        private void OnButtonPaint(object sender, PaintEventArgs e)
        {
            Button button = (Button)sender;
            int midX = button.Width / 2;
            int midY = button.Height / 2;
            // dir flips the triangle: for the up button the base lies at midY + 2 and the tip at
            // midY - 2.
            int dir = button == m_UpButton ? -1 : 1;
            System.Drawing.Point[] arrow = {
                new System.Drawing.Point(midX - 3, midY - dir * 2), new System.Drawing.Point(midX + 4, midY - dir * 2),
                new System.Drawing.Point(midX, midY + dir * 2) };
            e.Graphics.FillPolygon(button.Enabled ? System.Drawing.Brushes.Black : System.Drawing.Brushes.Gray, arrow);
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                EndEdit();
            else if (e.KeyCode == Keys.Up)
                Step(m_SmallStep);
            else if (e.KeyCode == Keys.Down)
                Step(-m_SmallStep);
            else if (e.KeyCode == Keys.PageUp)
                Step(m_BigStep);
            else if (e.KeyCode == Keys.PageDown)
                Step(-m_BigStep);
            else
                return;
            // Only the keys handled above are marked handled; the return leaves every other key to
            // the text box.
            e.Handled = true;
        }
    }
}
