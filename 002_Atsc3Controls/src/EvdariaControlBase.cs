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
    }
	#endregion
	
	#region Helper
    public class Helper
    {
    }
	#endregion
}
