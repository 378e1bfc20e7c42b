/*
 * Draws a check box as an image on a tree-list sub-item, picking the image from the Visible,
 * Enabled and Checked flags. Each of the three setters calls SelectImage, so ImageIndex always
 * follows the latest combination. A tooltip is created inactive and is shown or hidden through
 * ActivateToolTip and DeactivateToolTip. Init sets the check state and tooltip text for derived
 * classes.
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Atsc3Controls
{
    public class EvdariaSubItemWithCheckBoxImage : LidorSystems.IntegralUI.Lists.TreeListViewSubItem
    {

        #region ----- Constructors/Destructors -----
        /// <summary>
        /// Each assignment reruns SelectImage: after Visible=true alone the image is 3, because
        /// m_Enabled is still false, and Enabled=true then moves it to 1, where Checked=false keeps
        /// it.
        /// </summary>
        public EvdariaSubItemWithCheckBoxImage()
        {
            bool incomplete = true;
            try
            {
                Visible = true;
                Enabled = true;
                Checked = false;
                m_ToolTip = new System.Windows.Forms.ToolTip();
                m_ToolTip.Active = false;
                incomplete = false;
            }

            finally
            {
                if (incomplete)
                {
                    Dispose();
                }
            }
        }
        #endregion

        // --------------------------------------------------------
        // Properties:
        // --------------------------------------------------------
        //
        private string m_ErrorInfo;
        public string ErrorInfo
        {
            get
            {
                return m_ErrorInfo;
            }
            set
            {
                m_ErrorInfo = value;
            }
        }

        /// <summary>
        /// Starts inactive; its Active flag also records whether the tip is currently shown.
        /// </summary>
        protected System.Windows.Forms.ToolTip m_ToolTip;

        private string m_ToolTipText;
        // Properties:
        //
        public string ToolTipText
        {
            get
            {
                return m_ToolTipText;
            }
            set
            {
                m_ToolTipText = value;
            }
        }

        private bool m_Checked;
        /// <summary>
        /// Protected so that derived classes decide how the state is exposed; every write refreshes
        /// the image.
        /// </summary>
        protected bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                m_Checked = value;
                SelectImage();
            }
        }

        private bool m_Enabled;
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
                SelectImage();
            }
        }
        // --------------------------------------------------------
        // Methods:
        // --------------------------------------------------------
        //
        // This sub-item use 4 images for visualisation, depending on its actual "mood"
        // Image 3  disabled and not checked
        // Image 2  disabled and checked     
        // Image 1  enabled  and not checked (default)
        // Image 0  enabled  and checked
        // Image -1 invisible
        //
        public void CopyStyleFromNode(LidorSystems.IntegralUI.Lists.TreeListViewNode node)
        {
            // Install the node style to provide same view for Control-less subitem:
            StyleFromParent = false;
            // Normal and hover styles are assigned from the node as they are, and StyleFromParent
            // is cleared first so these take effect.
            NormalStyle = node.NormalStyle;
            HoverStyle = node.HoverStyle;
            // Only the selected style is cloned before its border turns gray, so the change
            // applies to this sub-item's copy instead of the node's style.
            var style = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)node.SelectedStyle.Clone();
            style.BorderColor = System.Drawing.Color.Gray; // Gray border for selected items
            SelectedStyle = style;
        }


        private bool m_Visible;
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
                SelectImage();
            }
        }

        /// <summary>
        /// Visibility is tested first, so a hidden item shows no image whatever its other flags;
        /// enabled and checked gives 0, disabled and unchecked gives 3.
        /// </summary>
        private void SelectImage()
        {
            if (!m_Visible)
            {
                ImageIndex = -1; // Image index -1 for no image
                return;
            }
            else
            {
                if (!m_Enabled && m_Checked)
                {
                    ImageIndex = 2;
                }
                else if (!m_Enabled && !m_Checked)
                {
                    ImageIndex = 3;
                }
                else if (m_Checked)
                {
                    ImageIndex = 0;
                }
                else
                {
                    ImageIndex = 1;
                }
            }
        }


        /// <summary>
        /// The Active check prevents repeated calls, such as hover events, from showing the tip
        /// again until DeactivateToolTip resets it; the tip stays up for 10000 ms and is placed at
        /// x,y relative to window.
        /// </summary>
        public void ActivateToolTip(IWin32Window window, int x, int y)
        {
            if (ToolTipText != "" && !m_ToolTip.Active)
            {
                m_ToolTip.Active = true;
                m_ToolTip.Show(ToolTipText, window, x, y, 10000);
            }
        }
        /// <summary>
        /// Clearing Active both hides the tip and allows the next ActivateToolTip call to show it.
        /// </summary>
        public void DeactivateToolTip()
        {
            m_ToolTip.Active = false;
        }

        /// <summary>
        /// Setting Checked through the property also reselects the image.
        /// </summary>
        public void Init(TreeListViewNode parent, bool initSel, string toolTipText)
        {
            Checked = initSel;
            ToolTipText = toolTipText;
        }
    } // class EvdariaSubItemWithCheckBoxImage
}
