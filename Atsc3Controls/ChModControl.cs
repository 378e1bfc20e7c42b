/*
 * Builds a tree-list editor over a private copy of one channel's channel-model settings and writes
 * each edit back into that copy. Rebuild discards all rows and recreates them from m_Params,
 * attaching one handler per editable cell. It runs at construction, on each settings or mode
 * change, and after a path is added or removed. Handlers update the matching field of m_Params,
 * mark the value accepted and raise ChanModParamsChanged; callers read the result through
 * GetChanModSettings. Path rows carry a reference to their TChModPathParams, so handlers and the
 * context menu find the path without indexes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Atsc3Config;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;

namespace Atsc3Controls
{
    /// <summary>
    /// Grid editor of the channel model (fading) of one output channel: the model on or off, noise
    /// (SNR), the cross-polar distortion matrix between the two MIMO channels, and the multipath
    /// transmit paths (type, attenuation, delay, phase, speed). Paths are added and removed from the
    /// context menu. Every accepted change raises ChanModParamsChanged.
    /// </summary>
    public class ChModControl : EvdariaBaseTlvControl
    {
        /// <summary>
        /// Column indexes of the grid. Each row is given NumColumns placeholder sub-items, so any
        /// of these columns can be replaced by an editor.
        /// </summary>
        private const int ColItem = 0, ColOn = 1, ColSnr = 2, ColAmp = 3, ColPhase = 4, ColType = 5;
        private const int ColAtten = 6, ColDelay = 7, ColSpeed = 8, ColDoppler = 9, NumColumns = 10;
        /// <summary>
        /// Labels of the four distortion rows. Their order must match the element order of
        /// XpdMatrix, since the handlers find the element by the row's position.
        /// </summary>
        private static readonly string[] XpdNames = { "h11", "h12", "h21", "h22" };

        /// <summary>
        /// Private copy of the settings; SetChanModSettings and GetChanModSettings copy through
        /// op_Assign on the way in and out, so grid edits change this object and not the caller's.
        /// </summary>
        private TChanModParams m_Params = new TChanModParams();
        private int m_Channel;
        private bool m_MimoChanMod;
        /// <summary>
        /// When false, the path editors and the multipath check box are created disabled, and the
        /// context menu offers no add or remove.
        /// </summary>
        private bool m_MultiPathChanMod = true;
        private double m_RfFreqMHz = 474.0;
        /// <summary>
        /// Set by each Rebuild; ShowDoppler and the context menu use it to find the multipath row
        /// and its path rows.
        /// </summary>
        private ChModNode m_MultiPathNode;

        /// <summary>
        /// Raised after each accepted edit and after a path is added or removed. It carries no
        /// data, so listeners call GetChanModSettings.
        /// </summary>
        public event EventHandler ChanModParamsChanged;

        public ChModControl()
        {
            // Builds rows from the default settings so the grid has content before
            // SetChanModSettings is called.
            Rebuild();
        }

        public int Bandwidth { get; set; }
        public int SampRate { get; set; }

        // The RF frequency the paths' Doppler shifts are shown for.
        public double RfFreqMHz
        {
            get { return m_RfFreqMHz; }
            // Only the Doppler texts depend on the frequency, so they are refreshed without
            // rebuilding the rows.
            set { m_RfFreqMHz = value; ShowDoppler(); }
        }

        protected override void UserInit()
        {
            base.UserInit();
            string[] headers = { "Item", "On", "SNR\n[dB]", "Amplitude", "Phase\n[deg]", "Type", "Atten\n[dB]", "Delay\n[us]", "Speed\n[km/h]", "Doppler\n[Hz]" };
            int[] widths = { 170, 40, 70, 75, 70, 140, 70, 75, 70, 80 };
            // The header and width arrays are indexed by the Col constants, so their order must
            // follow those values.
            for (int i = 0; i < NumColumns; i++)
            {
                TreeListViewColumn column = new TreeListViewColumn();
                column.HeaderText = headers[i];
                column.Width = widths[i];
                column.FormatStyle.HeaderTextAlign = ContentAlignment.MiddleCenter;
                column.FormatStyle.ContentAlign = i == ColItem ? HorizontalAlignment.Left : HorizontalAlignment.Center;
                treeListView1.Columns.Add(column);
            }
            InitColors();
            ListItemColorStyle background = new ListItemColorStyle();
            background.BackColor = BackGroundColor;
            background.FillStyle = FillStyle.Solid;
            treeListView1.ColorStyle = background;
            treeListView1.CheckBoxes = false;
            UpdateColumnWidth();
        }

        // With MIMO the model includes the cross-polar distortion between the two channels.
        public void EnableMimoChanMod(bool enable)
        {
            m_MimoChanMod = enable;
            Rebuild();
        }

        public void EnableMultiPathChanMod(bool enable)
        {
            m_MultiPathChanMod = enable;
            Rebuild();
        }

        // channel: 0 for channel 1, 1 for MIMO channel 2.
        public void SetChanModSettings(int channel, TChanModParams chanModParams)
        {
            m_Channel = channel;
            // The caller's settings are copied, so grid edits reach the caller only through
            // GetChanModSettings after ChanModParamsChanged.
            m_Params = new TChanModParams().op_Assign(chanModParams);
            Rebuild();
        }

        public TChanModParams GetChanModSettings()
        {
            // Returns a copy, so the caller can keep it while further edits change m_Params.
            return new TChanModParams().op_Assign(m_Params);
        }

        public bool IsXpdEnabled()
        {
            return m_Params.XpdEnabled;
        }

        private void Changed()
        {
            if (ChanModParamsChanged != null)
                ChanModParamsChanged(this, EventArgs.Empty);
        }

        // Shows the model: a row for the channel with rows for noise, distortion and multipath.
        private void Rebuild()
        {
            // Any open cell editor is closed and updates are suspended before the rows are cleared
            // and recreated; ResumeUpdate at the end redraws once.
            treeListView1.CloseSubItem();
            treeListView1.SuspendUpdate();
            Clear();

            ChModNode root = new ChModNode((m_Channel == 0 ? "Channel 1" : "MIMO channel 2") + " fading");
            root.AddCheckBox(m_Params.Enabled, true, "Enable channel modelling");
            root.CheckedChanged += OnEnableChanged;

            ChModNode noise = new ChModNode("Noise");
            noise.AddCheckBox(m_Params.SnrDbEnabled, true, "Add noise");
            noise.CheckedChanged += OnNoiseOnChanged;
            noise.AddNumber(ColSnr, m_Params.SnrDb, -20, 60, true, "Signal to noise ratio [dB]").ValueChanged += OnSnrChanged;
            root.Nodes.Add(noise);

            // The distortion rows exist only in MIMO mode; XpdMatrix keeps its values while they
            // are hidden.
            if (m_MimoChanMod)
            {
                ChModNode xpd = new ChModNode("Cross-polar distortion");
                xpd.AddCheckBox(m_Params.XpdEnabled, true, "Enable the 2x2 distortion matrix between the MIMO channels");
                xpd.CheckedChanged += OnXpdOnChanged;
                // Four rows, h11, h12, h21 and h22, each editing the amplitude (0 to 10) and the
                // phase (-360 to 360 degrees) of one element of XpdMatrix.
                for (int i = 0; i < 4; i++)
                {
                    ChModNode node = new ChModNode(XpdNames[i]);
                    node.AddNumber(ColAmp, m_Params.XpdMatrix[i].Amp, 0, 10, true, "Amplitude").ValueChanged += OnXpdAmpChanged;
                    node.AddNumber(ColPhase, m_Params.XpdMatrix[i].Phase, -360, 360, true, "Phase [deg]").ValueChanged += OnXpdPhaseChanged;
                    xpd.Nodes.Add(node);
                }
                root.Nodes.Add(xpd);
            }

            m_MultiPathNode = new ChModNode("Multipath");
            // The multipath check box and the path cells take m_MultiPathChanMod as their enabled
            // state, so they stay visible but cannot be edited when multipath is off.
            m_MultiPathNode.AddCheckBox(m_Params.PathsEnabled, m_MultiPathChanMod, "Enable the transmit paths");
            m_MultiPathNode.CheckedChanged += OnPathsOnChanged;
            for (int i = 0; i < m_Params.TxmitPaths.Count; i++)
            {
                TChModPathParams path = (TChModPathParams)m_Params.TxmitPaths[i];
                ChModNode node = new ChModNode("Path " + (i + 1));
                // The row keeps a reference to the path object in m_Params.TxmitPaths, so its
                // handlers write straight into the settings.
                node.Path = path;
                EvdariaSubItemCmPathType type = new EvdariaSubItemCmPathType(node, path.Type, 140, "Fading of the path");
                type.ShowControl = false;
                type.Enabled = m_MultiPathChanMod;
                type.ValueChanged += OnPathTypeChanged;
                node.SubItems[ColType] = type;
                node.AddNumber(ColAtten, path.AttenDb, 0, 80, m_MultiPathChanMod, "Attenuation [dB]").ValueChanged += OnPathAttenChanged;
                node.AddNumber(ColDelay, path.DelayUs, 0, 10000, m_MultiPathChanMod, "Delay [us]").ValueChanged += OnPathDelayChanged;
                node.AddNumber(ColPhase, path.PhaseDeg, -360, 360, m_MultiPathChanMod, "Phase [deg]").ValueChanged += OnPathPhaseChanged;
                node.AddNumber(ColSpeed, path.SpeedKmph, 0, 1000, m_MultiPathChanMod, "Speed [km/h]").ValueChanged += OnPathSpeedChanged;
                // The Doppler cell is text only; ShowDoppler fills it once all rows exist.
                node.SubItems[ColDoppler] = new EvdariaSubItemItemInfo(node, "", 80);
                m_MultiPathNode.Nodes.Add(node);
            }
            root.Nodes.Add(m_MultiPathNode);

            treeListView1.Nodes.Add(root);
            root.ExpandAll();
            // The channel row gets the even colors and its direct children the odd colors. The
            // grandchildren (distortion elements and paths) copy the channel row's colors, which
            // shades the rows by depth.
            root.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle);
            for (int i = 0; i < root.Nodes.Count; i++)
            {
                ((ChModNode)root.Nodes[i]).SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                for (int j = 0; j < root.Nodes[i].Nodes.Count; j++)
                    ((ChModNode)root.Nodes[i].Nodes[j]).CopyColorStyles(root);
            }
            ShowDoppler();
            treeListView1.ResumeUpdate();
        }

        private void OnEnableChanged(object sender, ValueChangedEventArgs e)
        {
            m_Params.Enabled = (bool)e.Value;
            // Accepted tells the sub-item that the value was taken; every handler here sets it
            // without further checks of the value.
            e.Accepted = true;
            Changed();
        }

        private void OnNoiseOnChanged(object sender, ValueChangedEventArgs e)
        {
            m_Params.SnrDbEnabled = (bool)e.Value;
            e.Accepted = true;
            Changed();
        }

        private void OnSnrChanged(object sender, ValueChangedEventArgs e)
        {
            // Number editors hand over a decimal, which is converted to the double the settings
            // hold.
            m_Params.SnrDb = decimal.ToDouble((decimal)e.Value);
            e.Accepted = true;
            Changed();
        }

        private void OnXpdOnChanged(object sender, ValueChangedEventArgs e)
        {
            m_Params.XpdEnabled = (bool)e.Value;
            e.Accepted = true;
            Changed();
        }

        // The element of the distortion matrix is the row's place under the distortion row.
        private void OnXpdAmpChanged(object sender, ValueChangedEventArgs e)
        {
            TreeListViewNode node = ((TreeListViewSubItem)sender).Parent;
            // For example, the third row under the distortion row has index 2, so it edits
            // XpdMatrix[2], labelled h21.
            int element = node.Parent.Nodes.IndexOf(node);
            // TPolar is a struct, so the element is replaced by a new value that keeps the other
            // component, here the phase.
            m_Params.XpdMatrix[element] = new TPolar(decimal.ToDouble((decimal)e.Value), m_Params.XpdMatrix[element].Phase);
            e.Accepted = true;
            Changed();
        }

        private void OnXpdPhaseChanged(object sender, ValueChangedEventArgs e)
        {
            TreeListViewNode node = ((TreeListViewSubItem)sender).Parent;
            int element = node.Parent.Nodes.IndexOf(node);
            m_Params.XpdMatrix[element] = new TPolar(m_Params.XpdMatrix[element].Amp, decimal.ToDouble((decimal)e.Value));
            e.Accepted = true;
            Changed();
        }

        private void OnPathsOnChanged(object sender, ValueChangedEventArgs e)
        {
            m_Params.PathsEnabled = (bool)e.Value;
            e.Accepted = true;
            Changed();
        }

        // The path of a cell is the one its row holds.
        private void OnPathTypeChanged(object sender, ValueChangedEventArgs e)
        {
            ((ChModNode)((TreeListViewSubItem)sender).Parent).Path.Type = (tCmType)e.Value;
            e.Accepted = true;
            Changed();
        }

        private void OnPathAttenChanged(object sender, ValueChangedEventArgs e)
        {
            ((ChModNode)((TreeListViewSubItem)sender).Parent).Path.AttenDb = decimal.ToDouble((decimal)e.Value);
            e.Accepted = true;
            Changed();
        }

        private void OnPathDelayChanged(object sender, ValueChangedEventArgs e)
        {
            ((ChModNode)((TreeListViewSubItem)sender).Parent).Path.DelayUs = decimal.ToDouble((decimal)e.Value);
            e.Accepted = true;
            Changed();
        }

        private void OnPathPhaseChanged(object sender, ValueChangedEventArgs e)
        {
            ((ChModNode)((TreeListViewSubItem)sender).Parent).Path.PhaseDeg = decimal.ToDouble((decimal)e.Value);
            e.Accepted = true;
            Changed();
        }

        private void OnPathSpeedChanged(object sender, ValueChangedEventArgs e)
        {
            ((ChModNode)((TreeListViewSubItem)sender).Parent).Path.SpeedKmph = decimal.ToDouble((decimal)e.Value);
            e.Accepted = true;
            // Speed is the only path value the Doppler column depends on, so only this handler
            // refreshes it.
            ShowDoppler();
            Changed();
        }

        // The Doppler shift of each path: speed over the speed of light, times the RF frequency.
        private void ShowDoppler()
        {
            for (int i = 0; m_MultiPathNode != null && i < m_MultiPathNode.Nodes.Count; i++)
            {
                ChModNode node = (ChModNode)m_MultiPathNode.Nodes[i];
                // Dividing km/h by 3.6 gives m/s. For example, 100 km/h at 474 MHz gives 27.78 /
                // 299792458 × 474e6 ≈ 43.9 Hz.
                double doppler = node.Path.SpeedKmph / 3.6 / 299792458.0 * m_RfFreqMHz * 1e6;
                ((EvdariaSubItemItemInfo)node.SubItems[ColDoppler]).ItemInfo = doppler.ToString("0.0#", CultureInfo.CurrentCulture);
            }
        }

        protected override void CreateContextMenu(ContextMenuStrip contextMenuStrip, EvdariaConfigNode node)
        {
            base.CreateContextMenu(contextMenuStrip, node);
            ChModNode chModNode = node as ChModNode;
            // The path entries appear only on the multipath row or a path row, and only while
            // multipath editing is enabled; other rows keep the base menu.
            if (!m_MultiPathChanMod || chModNode == null || (chModNode != m_MultiPathNode && chModNode.Path == null))
                return;

            ToolStripMenuItem add = new ToolStripMenuItem("Add path");
            add.Click += OnAddPathClick;
            contextMenuStrip.Items.Add(add);
            // Remove is offered only on a path row, whose path is stored in the item's Tag for
            // OnRemovePathClick.
            if (chModNode.Path != null)
            {
                ToolStripMenuItem remove = new ToolStripMenuItem("Remove path");
                remove.Tag = chModNode.Path;
                remove.Click += OnRemovePathClick;
                contextMenuStrip.Items.Add(remove);
            }
        }

        private void OnAddPathClick(object sender, EventArgs e)
        {
            // A path with default values is appended; Rebuild then creates its row and numbers it
            // after the others.
            m_Params.TxmitPaths.Add(new TChModPathParams());
            Rebuild();
            Changed();
        }

        // The menu item holds the path of the row it was opened on.
        private void OnRemovePathClick(object sender, EventArgs e)
        {
            // Rebuild then renumbers the remaining path rows from 1.
            m_Params.TxmitPaths.Remove(((ToolStripMenuItem)sender).Tag);
            Rebuild();
            Changed();
        }

        // A row of the model; a path's row holds its path. Toggling the check box raises CheckedChanged
        // with the new state.
        private class ChModNode : EvdariaConfigNode
        {
            private TChModPathParams m_Path;

            public event ValueChangedEventHandler CheckedChanged;

            public TChModPathParams Path
            {
                get { return m_Path; }
                set { m_Path = value; }
            }

            public ChModNode(string label)
            {
                StyleFromParent = false;
                // Every column first gets a placeholder sub-item, so the indexed assignments below
                // and in AddCheckBox and AddNumber have a slot to replace.
                for (int i = 0; i < NumColumns; i++)
                    SubItems.Add(new EvdariaDummySubItem(""));
                SubItems[ColItem] = new EvdariaSubItemItemInfo(this, label, 170);
            }

            public void AddCheckBox(bool value, bool enabled, string toolTip)
            {
                EvdariaSubItemCheckBox checkBox = new EvdariaSubItemCheckBox(this, value, 40, toolTip);
                checkBox.Enabled = enabled;
                SubItems[ColOn] = checkBox;
            }

            public EvdariaSubItemUpDownDouble AddNumber(int column, double value, double min, double max, bool enabled, string toolTip)
            {
                EvdariaSubItemUpDownDouble number = new EvdariaSubItemUpDownDouble(this, value, min, max, 70, toolTip);
                number.ShowControl = false;
                number.Enabled = enabled;
                SubItems[column] = number;
                return number;
            }

            public override void LeftMouseClicked(int column)
            {
                // A left click goes straight to Toggle, which ignores every column but the check
                // box column.
                Toggle(column);
            }

            public override bool Toggle(int column)
            {
                EvdariaSubItemCheckBox checkBox = SubItems[ColOn] as EvdariaSubItemCheckBox;
                // Nothing happens for other columns, for rows without a check box, or for a
                // disabled one, and the false return reports that.
                if (column != ColOn || checkBox == null || !checkBox.Enabled)
                    return false;
                // The state is flipped before the event is raised, so handlers read the new state
                // from e.Value.
                checkBox.CheckState = !checkBox.CheckState;
                ValueChangedEventArgs e = new ValueChangedEventArgs();
                e.Value = checkBox.CheckState;
                if (CheckedChanged != null)
                    CheckedChanged(this, e);
                return true;
            }
        }
    }
}
