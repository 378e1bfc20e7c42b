using Atsc3Controls;
using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Controls;
using System.Drawing;

namespace Atsc3Controls
{
	#region ValueChangedEventArgs
    public class ValueChangedEventArgs : System.EventArgs
    {
		private object m_Value;
		public object Value
		{
			get
			{ return this.m_Value; }
			set
			{ this.m_Value = value; }
		}
		
		/// <summary>
		/// Set by a handler to report whether the new Value was taken. Defaults to false.
		/// </summary>
		private bool m_Accepted;
		public bool Accepted
		{
			get
			{
				return this.m_Accepted;
			}
			set
			{
				this.m_Accepted = value;
			}
		}
	}
	#endregion
	
	#region EvdariaControlBase
    public class EvdariaControlBase : UserControl
    {
        public event ValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Gives a light-blue background only while the control is enabled, and the system window
		/// colour otherwise.
		/// </summary>
		protected Color BackGroundColor
		{
			get
			{
				if (this.m_Enabled)
				{
					return Color.FromArgb(230, 245, 255);
				}
				else
				{
					return SystemColors.Window;
				}
			}
		}
		
        protected System.Windows.Forms.ToolTip m_ToolTip;

		private string m_ToolTipText;
		public string ToolTipText
		{
			get
			{
				return this.m_ToolTipText;
			}
			set
			{
				this.m_ToolTipText = value;
			}
		}
		
		protected bool m_Enabled;
		/// <summary>
		/// Hides Control.Enabled. Assigning through a base-class reference skips m_Enabled, so
		/// BackGroundColor could disagree with the real enabled state.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return this.m_Enabled;
			}
			set
			{
				base.Enabled = value;
				this.m_Enabled = value;
			}
		}
		
        public EvdariaControlBase()
        {
            // This ToolTip is not attached to a container, so it is not disposed along with the
            // control.
            this.m_ToolTip = new System.Windows.Forms.ToolTip();

            this.Enabled = true;
        }

        /// <summary>
        /// Raises ValueChanged with a value the control is about to take. Returns true when a handler
        /// accepted it; the control then keeps it, else it shows its old value again.
        /// </summary>
        protected bool RaiseValueChanged(object newValue)
        {
            ValueChangedEventArgs e = new ValueChangedEventArgs();
            e.Value = newValue;
            if (this.ValueChanged != null)
                this.ValueChanged(this, e);
            return e.Accepted;
        }
    }
	#endregion
	
	#region Helper
    public class Helper
    {
        /// <summary>
        /// Parses a whole number as the user types it (sign and group separators allowed). Returns
        /// false, leaving value unchanged, when the text is no such number.
        /// </summary>
        public static bool TextToInt(string txt, ref int value)
        {
            int result;
            if (!int.TryParse(txt, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands,
                    System.Globalization.CultureInfo.CurrentCulture, out result))
                return false;
            value = result;
            return true;
        }
    }
	#endregion
}
