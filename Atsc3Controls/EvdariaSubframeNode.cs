/*
 * Shows one subframe's parameters as a tree-list row and owns one child node that holds the
 * subframe's PLPs. The constructor fills fixed cell slots with typed editor cells, each seeded
 * from a TAtsc3SubframePars working copy. Each editor cell's ValueChanged handler checks the new
 * value, writes it into that copy and raises SubframeParamsChanged. The three check-box cells have
 * no ValueChanged handler and change only through Toggle when the row is clicked. The MISO cells
 * are re-initialised whenever MISO, transmitter count or MIMO mode changes. GetSubframeParams
 * joins the working copy with the PLP node's current configs, and SetSubframeParams loads a whole
 * subframe back into the cells, the PLP node and the working copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Collections;
using Atsc3Config;

namespace Atsc3Controls
{
    public partial class EvdariaSubframeNode : EvdariaConfigNode
    {
        #region Private Members
        /// <summary>
        /// Each typed accessor reads or replaces one fixed slot of SubItems by index, so these slot
        /// numbers must agree with the columns used in Toggle and ShowToolTip (5, 6, 8) and with
        /// the 28 placeholders the constructor creates. A getter throws InvalidCastException if its
        /// slot still holds a different cell type.
        /// </summary>
        private EvdariaSubItemFftSize SubItemFftSize
        {
            get { return (EvdariaSubItemFftSize)(SubItems[0]); }
            set { this.SubItems[0] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemCRed
        {
            get { return (EvdariaSubItemUpDownNum)(SubItems[4]); }
            set { this.SubItems[4] = value; }
        }

        private EvdariaSubItemGuardItv SubItemGuardItv
        {
            get { return (EvdariaSubItemGuardItv)(SubItems[1]); }
            set { this.SubItems[1] = value; }
        }

        private EvdariaSubItemPilotPattern SubItemPilotPattern
        {
            get { return (EvdariaSubItemPilotPattern)(SubItems[2]); }
            set { this.SubItems[2] = value; }
        }


        private EvdariaSubItemUpDownNum SubItemPilotBoost
        {
            get { return (EvdariaSubItemUpDownNum)(SubItems[3]); }
            set { this.SubItems[3] = value; }
        }


        private EvdariaSubItemCheckBox SubItemSbsFirst
        {
            get { return (EvdariaSubItemCheckBox)(SubItems[5]); }
            set { this.SubItems[5] = value; }
        }

        private EvdariaSubItemCheckBox SubItemSbsLast
        {
            get { return (EvdariaSubItemCheckBox)(SubItems[6]); }
            set { this.SubItems[6] = value; }
        }

        private EvdariaSubItemUpDownNum SubItemNumOfdmSyms
        {
            get { return (EvdariaSubItemUpDownNum)(SubItems[7]); }
            set { this.SubItems[7] = value; }
        }
        private EvdariaSubItemCheckBox SubItemFreqIntlvr
        {
            get { return (EvdariaSubItemCheckBox)(SubItems[8]); }
            set { this.SubItems[8] = value; }
        }
        private EvdariaSubItemMiso SubItemMiso
        {
            get { return (EvdariaSubItemMiso)(SubItems[9]); }
            set { this.SubItems[9] = value; }
        }
        private EvdariaSubItemMisoNumTx SubItemMisoNumTx
        {
            get { return (EvdariaSubItemMisoNumTx)(SubItems[10]); }
            set { this.SubItems[10] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemMisoTxIdx
        {
            get { return (EvdariaSubItemUpDownNum)(SubItems[11]); }
            set { this.SubItems[11] = value; }
        }

        private EvdariaSubItemUpDownNum SubItemMisoTxIdxCh2
        {
            get { return (EvdariaSubItemUpDownNum)(SubItems[12]); }
            set { this.SubItems[12] = value; }
        }

        /// <summary>
        /// MIMO mode lives in slot 21, well apart from the MISO cells in slots 9 to 12; this class
        /// replaces no slots between them, so they keep the plain placeholder cells.
        /// </summary>
        private EvdariaSubItemMimoMode SubItemMimoMode
        {
            get { return (EvdariaSubItemMimoMode)(SubItems[21]); }
            set { this.SubItems[21] = value; }
        }
        #endregion
        #region Members
        /// <summary>
        /// The PLP collection is the first child node, added in the constructor. After
        /// RemoveAllSubItemsAndNodes has run there is no Nodes[0], so this accessor only works on a
        /// live node.
        /// </summary>
        public EvdariaPlpCollectionNode PlpsNode { get { return (EvdariaPlpCollectionNode)Nodes[0]; } }
        #endregion
        #region Overrides and abstract methods
        /// <summary>
        /// Returns 0 when the other node is a EvdariaSubframeNode (~-1 is 0) and -1 for any other node.
        /// Subframe nodes therefore compare equal to each other and sort before other nodes.
        /// </summary>
        public override int CompareTo(EvdariaConfigNode otherNode)
        {
            int compResult = -1; //less than
            if (otherNode as EvdariaSubframeNode != null)
                compResult = ~compResult; //greater than
            return compResult;
        }

        #endregion
        #region events
        /// <summary>
        /// Raised after an accepted cell edit, a toggled check box or a PLP change. The sender is
        /// this node, and the args are the cell's ValueChangedEventArgs, the PLP event's args, or
        /// EventArgs.Empty from Toggle.
        /// </summary>
        public event EventHandler SubframeParamsChanged;
        #endregion
        #region members
        /// <summary>
        /// Working copy that the handlers update one field at a time and that UpdateSubItems reads.
        /// PLP edits are not written back into its PLP list, so GetSubframeParams takes that list
        /// from PlpsNode instead.
        /// </summary>
        private TAtsc3SubframePars m_SubframeParams;
        #endregion

        public EvdariaSubframeNode()
        {
            // SetDefault sets the starting values, which then seed every editor cell created
            // below.
            m_SubframeParams = new TAtsc3SubframePars();
            m_SubframeParams.SetDefault();
            // The first PLP's id is set to -1 before the PLP list is handed to the new PLP node.
            m_SubframeParams.m_Plps[0].m_Id = -1;

            StyleFromParent = false;
            // The 28 empty placeholder cells are appended first because the typed setters assign
            // SubItems[index], and indices 0 to 27 must already exist. Slots that are never
            // replaced keep these placeholders.
            for (int i = 28; i > 0; --i)
            {
                SubItems.Add(new TreeListViewSubItem());
            }

            // Each editor cell is built from the matching field of the working copy. The up-down
            // cells also get an allowed range, for example 1 to 2048 for the OFDM symbol count,
            // and the handlers below check that range again.
            SubItemFftSize = new EvdariaSubItemFftSize(this, m_SubframeParams.m_FftSize, 58, "FFT size");
            SubItemFftSize.ShowControl = false;
            SubItemCRed = new EvdariaSubItemUpDownNum(this, m_SubframeParams.m_ReducedCarriers,
                0, 4, 50, "Carrier reduction coefficient (0..4)", null);
            SubItemCRed.ShowControl = false;
            SubItemGuardItv = new EvdariaSubItemGuardItv(this, m_SubframeParams.m_GuardInterval, 75, "Guard interval");
            SubItemGuardItv.ShowControl = false;
            SubItemPilotPattern = new EvdariaSubItemPilotPattern(this, m_SubframeParams.m_PilotPattern, 70, "Pilot pattern");
            SubItemPilotPattern.ShowControl = false;
            SubItemPilotBoost = new EvdariaSubItemUpDownNum(this, m_SubframeParams.m_PilotBoost,
                0, 4, 52, "Pilot power boost (0..4)", null);
            SubItemPilotBoost.ShowControl = false;
            // The check-box cells get no ShowControl setting here and no ValueChanged handler;
            // their state changes only through Toggle.
            SubItemSbsFirst = new EvdariaSubItemCheckBox(this, m_SubframeParams.m_SbsFirst, 5, "First subframe symbol is a subframe boundary symbol");
            SubItemSbsLast = new EvdariaSubItemCheckBox(this, m_SubframeParams.m_SbsLast, 6, "Last subframe symbol is a subframe boundary symbol");
            SubItemNumOfdmSyms = new EvdariaSubItemUpDownNum(this, m_SubframeParams.m_NumOfdmSymbols,
                1, 2048, 55, "Number of OFDM-symbols", null);
            SubItemNumOfdmSyms.ShowControl = false;
            SubItemFreqIntlvr = new EvdariaSubItemCheckBox(this, m_SubframeParams.m_FreqInterleaver, 8, "Enable frequency interleaving");
            SubItemMiso = new EvdariaSubItemMiso(this, m_SubframeParams.m_Miso, 62, "MISO and number of coefficients");
            SubItemMiso.ShowControl = false;
            SubItemMisoNumTx = new EvdariaSubItemMisoNumTx(this, m_SubframeParams.m_MisoNumTx, 80, "MISO, Number of transmitters");
            SubItemMisoNumTx.ShowControl = false;
            SubItemMisoTxIdx = new EvdariaSubItemUpDownNum(this, m_SubframeParams.m_MisoTxIndex,
                0, 3, 55, "MISO transmitter index", null);
            SubItemMisoTxIdx.ShowControl = false;
            SubItemMisoTxIdxCh2 = new EvdariaSubItemUpDownNum(this, m_SubframeParams.m_MisoTxIndexChan2,
                0, 3, 55, "MISO transmitter index for MIMO channel 2", null);
            SubItemMisoTxIdxCh2.ShowControl = false;
            SubItemMimoMode = new EvdariaSubItemMimoMode(this, m_SubframeParams.m_MimoMode, 75, "MIMO mode of this subframe");
            SubItemMimoMode.ShowControl = false;

            //Attach event handlers
            SubItemFftSize.ValueChanged += OnFftSizeChanged;
            // Counting the FFT size line above, eleven cells are wired; the three check-box cells
            // are left out.
            SubItemCRed.ValueChanged += OnCRedChanged;
            SubItemGuardItv.ValueChanged += OnGuardItvChanged;
            SubItemPilotPattern.ValueChanged += OnPilotPatternChanged;
            SubItemPilotBoost.ValueChanged += OnPilotBoostChanged;
            SubItemNumOfdmSyms.ValueChanged += OnNumOfdmSymsChanged;
            SubItemMiso.ValueChanged += OnMisoChanged;
            SubItemMisoNumTx.ValueChanged += OnMisoNumTxChanged;
            SubItemMisoTxIdx.ValueChanged += OnMisoTxIdxChanged;
            SubItemMisoTxIdxCh2.ValueChanged += OnMisoTxIdxCh2Changed;
            SubItemMimoMode.ValueChanged += OnMimoModeChanged;

            // The PLP collection node has to be added before the lines below, because PlpsNode
            // reads Nodes[0].
            this.Nodes.AddRange(new TreeListViewNode[] {
                new EvdariaPlpCollectionNode(this)});

            // The PLP node gets the default PLP list and MIMO mode, and its change event is then
            // forwarded through OnPlpParamsChanged.
            this.PlpsNode.SetPlpConfigs(m_SubframeParams.m_Plps);
            this.PlpsNode.SetPlpMimoMode(m_SubframeParams.m_MimoMode);
            this.PlpsNode.PlpParamsChanged += OnPlpParamsChanged;
            // Sets the MISO cells' ranges and enabled state from the default values.
            UpdateSubItems();
        }

        /// <summary>
        /// Removes every cell and child node, always taking index 0 so the loop ends once the
        /// collection is empty. Each item is disposed after it has left its collection, and null
        /// entries are removed without being disposed.
        /// </summary>
        private void RemoveAllSubItemsAndNodes()
        {
            if (SubItems.Count > 0)
            {
                while (SubItems.Count > 0)
                {
                    LidorSystems.IntegralUI.Lists.TreeListViewSubItem tempObj = SubItems[0];
                    SubItems.RemoveAt(0);
                    if (tempObj != null)
                        tempObj.Dispose();
                }
            }

            if (this.Nodes.Count > 0)
            {
                while (Nodes.Count > 0)
                {
                    LidorSystems.IntegralUI.Lists.TreeListViewNode tempObj = Nodes[0];
                    this.Nodes.RemoveAt(0);
                    if (tempObj != null)
                        tempObj.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a new parameter object: op_Assign fills it from the working copy, then its PLP
        /// list is replaced by the PLP node's current configs, so edits made in the child PLP rows
        /// are included.
        /// </summary>
        public TAtsc3SubframePars GetSubframeParams()
        {
            TAtsc3SubframePars subframeParams = new TAtsc3SubframePars();
            subframeParams.op_Assign(m_SubframeParams);
            subframeParams.m_Plps = PlpsNode.GetPlpConfigs();

            return subframeParams;
        }

        /// <summary>
        /// Delegates entirely to the PLP node; the subframe adds no values of its own.
        /// </summary>
        public List<TLmtPlp> GetSubframeLmtPars()
        {
            return PlpsNode.GetPlpLmtPars();
        }

        /// <summary>
        /// Loads a full subframe in a set order: cells first, then MISO cell limits, then the PLP
        /// node, and the working copy last. UpdateMisoSubItems is therefore given the incoming
        /// Subframe, because m_SubframeParams still holds the old values until the final op_Assign.
        /// </summary>
        public void SetSubframeParams(TAtsc3SubframePars Subframe)
        {
            //Set subframe params
            SubItemFftSize.FftSize = Subframe.m_FftSize;
            SubItemCRed.Number = Subframe.m_ReducedCarriers;
            SubItemGuardItv.GuardItv = Subframe.m_GuardInterval;
            SubItemPilotPattern.PilotPattern = Subframe.m_PilotPattern;
            SubItemPilotBoost.Number = Subframe.m_PilotBoost;
            SubItemSbsFirst.CheckState = Subframe.m_SbsFirst;
            SubItemSbsLast.CheckState = Subframe.m_SbsLast;
            SubItemNumOfdmSyms.Number = Subframe.m_NumOfdmSymbols;
            SubItemFreqIntlvr.CheckState = Subframe.m_FreqInterleaver;
            SubItemMiso.Miso = Subframe.m_Miso;
            SubItemMisoNumTx.MisoNumTx = Subframe.m_MisoNumTx;
            SubItemMisoTxIdx.Number = Subframe.m_MisoTxIndex;
            SubItemMisoTxIdxCh2.Number = Subframe.m_MisoTxIndexChan2;
            SubItemMimoMode.MimoMode = Subframe.m_MimoMode;
            // Passing Subframe makes the transmitter-index limits follow the new transmitter
            // count: with m_MisoNumTx 4, both index cells range from 0 to 3.
            UpdateMisoSubItems(Subframe);

            PlpsNode.SetPlpConfigs(Subframe.m_Plps);
            PlpsNode.SetPlpMimoMode(Subframe.m_MimoMode);

            m_SubframeParams.op_Assign(Subframe);
        }

        // The MISO cells follow the MISO setting, the number of transmitters and the MIMO mode.
        private void UpdateMisoSubItems(TAtsc3SubframePars Subframe)
        {
            // Both flags treat zero as off and any other value as on.
            bool bMiso = (Subframe.m_Miso != 0);
            bool bMimo = (Subframe.m_MimoMode != 0);

            SubItemMisoNumTx.Enabled = bMiso;

            // Re-initialises the index cell with the range 0 to m_MisoNumTx - 1, so with two
            // transmitters it allows 0 and 1. The stored index is passed back in as the current
            // value.
            SubItemMisoTxIdx.Init(this, 1, 1, false, 0, Subframe.m_MisoNumTx - 1,
                Subframe.m_MisoTxIndex, 1, null, null, 55, "MISO transmitter index");
            SubItemMisoTxIdx.Enabled = (Subframe.m_Miso != 0);

            SubItemMisoTxIdxCh2.Init(this, 1, 1, false, 0, Subframe.m_MisoNumTx - 1,
                Subframe.m_MisoTxIndexChan2, 1, null, null, 55, "MISO transmitter index for MIMO channel 2");
            // The channel-2 index is editable only when MISO is on and the MIMO mode is nonzero;
            // the transmitter-count cell and the first index cell need only MISO.
            SubItemMisoTxIdxCh2.Enabled = ((Subframe.m_Miso != 0) && (bMimo));
        }

        /// <summary>
        /// Re-applies the MISO cell limits and enabled state from the working copy.
        /// </summary>
        public void UpdateSubItems()
        {
            UpdateMisoSubItems(m_SubframeParams);
        }

        /// <summary>
        /// Accepts a carrier reduction from 0 to 4 inclusive. For example, 3 is stored and
        /// SubframeParamsChanged is raised, while 5 sets Accepted to false and leaves the working
        /// copy unchanged with no event.
        /// </summary>
        private void OnCRedChanged( object sender, ValueChangedEventArgs e)
        {
            const int lMinVal = 0;
            const int lMaxVal = 4;

            // The cast unboxes e.Value, so it must be a boxed decimal; any other boxed type throws
            // InvalidCastException.
            Decimal lNewVal = (decimal)e.Value;
            if ((lNewVal >= lMinVal) && (lNewVal <= lMaxVal))
            {
                m_SubframeParams.m_ReducedCarriers = (int)lNewVal;
                e.Accepted = true;

                if (SubframeParamsChanged != null)
                    SubframeParamsChanged(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }
        /// <summary>
        /// Same pattern for pilot boost, with the range 0 to 4 inclusive.
        /// </summary>
        private void OnPilotBoostChanged( object sender, ValueChangedEventArgs e)
        {
            const int lMinVal = 0;
            const int lMaxVal = 4;

            Decimal lNewVal = (decimal)e.Value;
            if ((lNewVal >= lMinVal) && (lNewVal <= lMaxVal))
            {
                m_SubframeParams.m_PilotBoost= (int)lNewVal;
                e.Accepted = true;

                if (SubframeParamsChanged != null)
                    SubframeParamsChanged(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }
        /// <summary>
        /// Accepts an OFDM symbol count from 1 to 2048. A value of 0 is rejected, so this path
        /// never stores a zero count.
        /// </summary>
        private void OnNumOfdmSymsChanged( object sender, ValueChangedEventArgs e)
        {
            const int lMinVal = 1;
            const int lMaxVal = 2048;

            Decimal lNewVal = (decimal)e.Value;
            if ((lNewVal >= lMinVal) && (lNewVal <= lMaxVal))
            {
                m_SubframeParams.m_NumOfdmSymbols = (int)lNewVal;
                e.Accepted = true;

                if (SubframeParamsChanged != null)
                    SubframeParamsChanged(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }
        /// <summary>
        /// Enumerated cells are accepted without a range check and their value is cast straight to
        /// the enum type; guard interval and pilot pattern below work the same way.
        /// </summary>
        private void OnFftSizeChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_FftSize = (tFftSize)e.Value;
            e.Accepted = true;

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        private void OnGuardItvChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_GuardInterval = (tGuardItv)e.Value;
            e.Accepted = true;

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        private void OnPilotPatternChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_PilotPattern = (tPilotPattern)e.Value;
            e.Accepted = true;

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        /// <summary>
        /// A MISO change re-runs UpdateMisoSubItems before raising the event, so the dependent
        /// cells are already enabled or disabled when listeners react.
        /// </summary>
        private void OnMisoChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_Miso = (tMiso)e.Value;
            e.Accepted = true;
            UpdateMisoSubItems(m_SubframeParams);

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        /// <summary>
        /// A new transmitter count resizes both index cells' ranges. The indices already stored in
        /// the working copy are not changed here.
        /// </summary>
        private void OnMisoNumTxChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_MisoNumTx = (int)e.Value;
            e.Accepted = true;
            UpdateMisoSubItems(m_SubframeParams);

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        // The PLPs of the subframe follow its MIMO mode.
        private void OnMimoModeChanged(object sender, ValueChangedEventArgs e)
        {
            m_SubframeParams.m_MimoMode = (tMimoMode)e.Value;
            e.Accepted = true;
            // The MISO cells are refreshed as well, because whether the channel-2 index is enabled
            // depends on the MIMO mode.
            UpdateMisoSubItems(m_SubframeParams);
            PlpsNode.SetPlpMimoMode(m_SubframeParams.m_MimoMode);

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }
        /// <summary>
        /// Accepts indices from 0 up to but not including m_MisoNumTx. With 4 transmitters, 3 is
        /// the largest accepted value and 4 is rejected.
        /// </summary>
        private void OnMisoTxIdxChanged( object sender, ValueChangedEventArgs e)
        {
            const int lMinVal = 0;

            Decimal lNewVal = (decimal)e.Value;
            if ((lNewVal >= lMinVal) && (lNewVal < (Decimal)m_SubframeParams.m_MisoNumTx))
            {
                m_SubframeParams.m_MisoTxIndex = (int)lNewVal;
                e.Accepted = true;

                if (SubframeParamsChanged != null)
                    SubframeParamsChanged(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }
        /// <summary>
        /// Applies the same limit to the channel-2 index, checked against the same transmitter
        /// count.
        /// </summary>
        private void OnMisoTxIdxCh2Changed( object sender, ValueChangedEventArgs e)
        {
            const int lMinVal = 0;

            Decimal lNewVal = (decimal)e.Value;
            if ((lNewVal >= lMinVal) && (lNewVal < (Decimal)m_SubframeParams.m_MisoNumTx))
            {
                m_SubframeParams.m_MisoTxIndexChan2 = (int)lNewVal;
                e.Accepted = true;

                if (SubframeParamsChanged != null)
                    SubframeParamsChanged(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        /// <summary>
        /// Re-applies the subframe's MIMO mode after any PLP change, then passes the PLP event's
        /// args on through SubframeParamsChanged.
        /// </summary>
        private void OnPlpParamsChanged(object sender, EventArgs e)
        {
            PlpsNode.SetPlpMimoMode(m_SubframeParams.m_MimoMode);

            if (SubframeParamsChanged != null)
                SubframeParamsChanged(this, e);
        }

        private bool DecToText(decimal dec, ref string txt)
        {
            txt = dec.ToString("###,###,##0");
            return true;
        }

        /// <summary>
        /// A left click on any column goes through Toggle; columns without a check box do nothing.
        /// </summary>
        public override void LeftMouseClicked(int column)
        {
            this.Toggle(column);
        }

        /// <summary>
        /// Flips the check box in column 5, 6 or 8, copies the new state into the working copy and
        /// raises SubframeParamsChanged with EventArgs.Empty. Any other column returns false and
        /// raises nothing.
        /// </summary>
        public override bool Toggle(int column)
        {
            switch (column)
            {
                case 5:
                    SubItemSbsFirst.CheckState = !SubItemSbsFirst.CheckState;
                    m_SubframeParams.m_SbsFirst = SubItemSbsFirst.CheckState;
                    break;
                case 6:
                    SubItemSbsLast.CheckState = !SubItemSbsLast.CheckState;
                    m_SubframeParams.m_SbsLast = SubItemSbsLast.CheckState;
                    break;
                case 8:
                    SubItemFreqIntlvr.CheckState = !SubItemFreqIntlvr.CheckState;
                    m_SubframeParams.m_FreqInterleaver = SubItemFreqIntlvr.CheckState;
                    break;
                default:
                    return false;
            }
            if (this.SubframeParamsChanged != null)
                this.SubframeParamsChanged(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Pointer movement is used only to update the check-box tooltips.
        /// </summary>
        public override void MouseMove(int column, IWin32Window window, int x, int y)
        {
            ShowToolTip(column, window, x, y);
        }

        /// <summary>
        /// Keeps at most one check-box tooltip active: the tooltips of check-box columns not under
        /// the pointer are deactivated before the one under the pointer is activated.
        /// </summary>
        private void ShowToolTip(int column, IWin32Window window, int x, int y)
        {
            // Shifts the tooltip 10 pixels down from the pointer position.
            y += 10;
            if (column != 5)
                SubItemSbsFirst.DeactivateToolTip();
            if (column != 6)
                SubItemSbsLast.DeactivateToolTip();
            if (column != 8)
                SubItemFreqIntlvr.DeactivateToolTip();
            switch (column)
            {
                case 5:
                    SubItemSbsFirst.ActivateToolTip(window, x, y);
                    break;
                case 6:
                    SubItemSbsLast.ActivateToolTip(window, x, y);
                    break;
                case 8:
                    SubItemFreqIntlvr.ActivateToolTip(window, x, y);
                    break;
                default:
                    break;
            }
        }

        public override void DoubleClicked(int column)
        {
        }

        /// <summary>
        /// Records which node and column the menu is for, then hands the request to the parent
        /// config node with this row as the target node. If there is no such parent, nothing is
        /// added to the menu.
        /// </summary>
        public override void CreateContextMenu(ContextMenuStrip contextMenuStrip, int column, EvdariaConfigNode node)
        {
            ContextMenuNode = node;
            ContextMenuColumn = column;

            EvdariaConfigNode parentNode = this.Parent as EvdariaConfigNode;
            if (parentNode != null)
                parentNode.CreateContextMenu(contextMenuStrip, column, this);
        }
        #region IDisposable Members

        /// <summary>
        /// Sealed, so subclasses can extend cleanup only through Dispose(bool). SuppressFinalize
        /// keeps any finalizer from running after cleanup has been done.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// When disposing is false, nothing is released here and base.Dispose is not called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes base.Dispose run even if removing the cells or nodes
                // throws.
                try
                {
                    RemoveAllSubItemsAndNodes();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
