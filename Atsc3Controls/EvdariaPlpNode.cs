/*
 * Represents one PLP as a row of sub-item cells in a tree list view. Each cell shows and edits one
 * parameter, and m_PlpParams holds the values those edits produce. A static array of per-ID
 * counts, shared by all nodes, hands out IDs 0..63 at construction. The counts are moved on ID
 * edits and in SetPlpParams, and given back in Free during Dispose. Edit handlers validate a
 * value, store it, mark the event accepted and raise PlpParamsChanged; toggles and TI-mode changes
 * first rerun UpdateGuiItems, which enables only the cells that apply to the current layer, TI
 * mode, dispersion and superframe MIMO mode. GetPlpParams returns a copy in which the fields of
 * disabled cells are reset to neutral values.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using LidorSystems.IntegralUI.Lists;
using Collections = LidorSystems.IntegralUI.Collections;
using Gen = Atsc3Config;


namespace Atsc3Controls
{
    // This node maintains the information about a single PLP
    // Instances of this class are the leaf nodes in the tree view
    public class EvdariaPlpNode : EvdariaConfigNode
    {
        // PLP Parameters have changed
        public event EventHandler PlpParamsChanged;

        // This administration is used to determine the available 
        // PLP Ids using a shared data member


        private static int MaxNumPlps = 64;

        /// <summary>
        /// Shared by every node: PlpIds[id] counts how many nodes hold that PLP ID, and 0 means
        /// free. It stays null until the first node is built, and its length is MaxNumPlps (64), so
        /// valid IDs are 0..63.
        /// </summary>
        static int[] PlpIds = null;


        // These properties provide access to the various PLP parameters.
        // Each subitem of the tree node represents the parameter value and the control
        // that is used to change the parameter value.
  

        private EvdariaSubItemTextNum SubItemPlpId
        {
            // Each accessor casts a fixed slot of SubItems, so the slot order set up in the
            // constructor is also the column number that Toggle, ShowToolTip and DoubleClicked
            // test. The setters replace a slot through the ObjectCollection indexer, so the slot
            // must already exist.
            get { return ((EvdariaSubItemTextNum)SubItems[0]); }
            set { ((Collections.ObjectCollection)SubItems)[0] = value; }
        }
        /// <summary>
        /// Slots 1 to 4 hold the enum cells for modulation, code rate, FEC length and outer code;
        /// their handlers store the cast value with no range check.
        /// </summary>
        private EvdariaSubItemModulation SubItemPlpModulation
        {
            get { return ((EvdariaSubItemModulation)SubItems[1]); }
            set { ((Collections.ObjectCollection)SubItems)[1] = value; }
        }
        private EvdariaSubItemCoderate SubItemPlpCoderate
        {
            get { return ((EvdariaSubItemCoderate)SubItems[2]); }
            set { ((Collections.ObjectCollection)SubItems)[2] = value; }
        }
        private EvdariaSubItemFecSize SubItemPlpFecLength
        {
            get { return ((EvdariaSubItemFecSize)SubItems[3]); }
            set { ((Collections.ObjectCollection)SubItems)[3] = value; }
        }
        private EvdariaSubItemFecOuter SubItemPlpFecOuter
        {
            get { return ((EvdariaSubItemFecOuter)SubItems[4]); }
            set { ((Collections.ObjectCollection)SubItems)[4] = value; }
        }
        /// <summary>
        /// Slot 5 is the LLS check box; it has no ValueChanged handler and is flipped only through
        /// Toggle(5).
        /// </summary>
        private EvdariaSubItemCheckBox SubItemPlpLlsFlag
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[5]); }
            set { ((Collections.ObjectCollection)SubItems)[5] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpCoreLayer
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[6]); }
            set { ((Collections.ObjectCollection)SubItems)[6] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpLdmLevel
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[7]); }
            set { ((Collections.ObjectCollection)SubItems)[7] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpDispersed
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[8]); }
            set { ((Collections.ObjectCollection)SubItems)[8] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpNumSubslices
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[9]); }
            set { ((Collections.ObjectCollection)SubItems)[9] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpSubsliceInterval
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[10]); }
            set { ((Collections.ObjectCollection)SubItems)[10] = value; }
        }
        private EvdariaSubItemTiMode SubItemPlpTiMode
        {
            get { return ((EvdariaSubItemTiMode)SubItems[11]); }
            set { ((Collections.ObjectCollection)SubItems)[11] = value; }
        }
        private EvdariaSubItemCtiDepth SubItemPlpCtiDepth
        {
            get { return ((EvdariaSubItemCtiDepth)SubItems[12]); }
            set { ((Collections.ObjectCollection)SubItems)[12] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpExtendedIl
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[13]); }
            set { ((Collections.ObjectCollection)SubItems)[13] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpInterSubframe
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[14]); }
            set { ((Collections.ObjectCollection)SubItems)[14] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpNumTiBlocks
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[15]); }
            set { ((Collections.ObjectCollection)SubItems)[15] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpNumFecBlocksMax
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[16]); }
            set { ((Collections.ObjectCollection)SubItems)[16] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpCellIl
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[17]); }
            set { ((Collections.ObjectCollection)SubItems)[17] = value; }
        }

        /// <summary>
        /// Slot 18 is a text cell, so its handler receives an int rather than a decimal.
        /// </summary>
        private EvdariaSubItemTextNum SubItemCorePlpId
        {
            get { return ((EvdariaSubItemTextNum)SubItems[18]); }
            set { ((Collections.ObjectCollection)SubItems)[18] = value; }
        }
        /// <summary>
        /// Slots 19 and 20 (size and start) use -1 as a legal value that is displayed as Auto.
        /// </summary>
        private EvdariaSubItemUpDownNum SubItemPlpSize
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[19]); }
            set { ((Collections.ObjectCollection)SubItems)[19] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpStart
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[20]); }
            set { ((Collections.ObjectCollection)SubItems)[20] = value; }
        }
        private EvdariaSubItemUpDownNum SubItemPlpNumFecBlocks
        {
            get { return ((EvdariaSubItemUpDownNum)SubItems[21]); }
            set { ((Collections.ObjectCollection)SubItems)[21] = value; }
        }

        private EvdariaSubItemCheckBox SubItemPlpMimo
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[22]); }
            set { ((Collections.ObjectCollection)SubItems)[22] = value; }
        }
        /// <summary>
        /// This box uses slot 24, while the stream-combining box below uses slot 23; Toggle and
        /// ShowToolTip test the same number for each box.
        /// </summary>
        private EvdariaSubItemCheckBox SubItemPlpMimoIqItl
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[24]); }
            set { ((Collections.ObjectCollection)SubItems)[24] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpMimoStrComb
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[23]); }
            set { ((Collections.ObjectCollection)SubItems)[23] = value; }
        }
        private EvdariaSubItemCheckBox SubItemPlpMimoPh
        {
            get { return ((EvdariaSubItemCheckBox)SubItems[25]); }
            set { ((Collections.ObjectCollection)SubItems)[25] = value; }
        }

        /// <summary>
        /// Slot 26 shows only a short label for the source type; double-clicking this column opens
        /// the source dialog.
        /// </summary>
        private EvdariaSubItemItemInfo SubItemPlpSource
        {
            get { return ((EvdariaSubItemItemInfo)SubItems[26]); }
            set { ((Collections.ObjectCollection)SubItems)[26] = value; }
        }
        // Keep the current PLP parameter
        private Gen.TAtsc3PlpPars m_PlpParams;

        // The SuperFrame has a global MIMO Mode, which is represented by this member.
        // Make the controls extending to MIMO hence editable.
        private Gen.tMimoMode m_SfMimoMode;

        //-----------------------------------------------------------------------

        public override int CompareTo(EvdariaConfigNode otherNode)
        {
            // retVal starts at -1. For another PLP node, ~(-1) yields 0, so all PLP nodes compare
            // equal to one another. Against any other node type the result stays -1, placing this
            // node first.
            int retVal = -1;
            EvdariaPlpNode plp = (otherNode as EvdariaPlpNode);
            if(plp != null )
            {
                retVal = ~retVal;
            }
            return retVal;
        }

        //-----------------------------------------------------------------------

        private void InitPlpIdAdmin()
        {
            // Only the first node creates the array; later nodes leave the existing counts alone,
            // so IDs already held stay reserved.
            if (null == EvdariaPlpNode.PlpIds)
            {
                EvdariaPlpNode.PlpIds = new int[EvdariaPlpNode.MaxNumPlps];
                EvdariaPlpNode.ClearPlpAdmin();
            }
        }

        //-----------------------------------------------------------------------

        public static void ClearPlpAdmin()
        {
            // Creates the array when no node has been built yet, so this can be called before any
            // node exists.
            if (null == EvdariaPlpNode.PlpIds)
            {
                EvdariaPlpNode.PlpIds = new int[EvdariaPlpNode.MaxNumPlps];
            }
            // Sets every count to zero, marking all 64 IDs free. Nodes still alive keep their ID
            // in m_PlpParams while its count reads zero. A later ReturnPlpId for such a node then
            // throws, and GetFreePlpId can hand the same ID to a new node.
            for (int i = 0; i < EvdariaPlpNode.MaxNumPlps; i++)
            {
                EvdariaPlpNode.PlpIds[i] = 0;
            }
        }

        //-----------------------------------------------------------------------

        private int GetFreePlpId()
        {
            // Linear scan for the lowest slot with a count of zero or less. Example: with counts
            // 1, 1, 0, 1, ... the loop stops at i = 2 and ID 2 is returned.
            int i = 0;
            for (; i < EvdariaPlpNode.MaxNumPlps; i++)
            {
                if ((EvdariaPlpNode.PlpIds[i] <= 0))
                {
                    break;
                }
            }

            // i reaches 64 only when all 64 slots are held; the node constructor then disposes
            // itself and rethrows this exception.
            if (i >= EvdariaPlpNode.MaxNumPlps)
            {
                throw new ApplicationException("Too many PLPs");
            }

            // The slot is set to 1 rather than incremented, which reserves it for the node being
            // built.
            EvdariaPlpNode.PlpIds[i] = 1;
            return i;
        }

        //-----------------------------------------------------------------------

        /// <summary>
        /// True while a PLP ID is free, so that one more node can be made without GetFreePlpId
        /// throwing.
        /// </summary>
        public static bool HasFreePlpId()
        {
            // Null means no node was ever made, so an ID is free. Otherwise the result is true
            // when at least one count is zero or less, the same test GetFreePlpId applies.
            return (null == EvdariaPlpNode.PlpIds) || Array.Exists(EvdariaPlpNode.PlpIds, count => count <= 0);
        }

        //-----------------------------------------------------------------------

        private bool AllocPlpId(int id)
        {
            // Reports whether the ID was free beforehand, but raises the count in both cases; a
            // second holder of the same ID takes its count from 1 to 2.
            bool retval = (EvdariaPlpNode.PlpIds[id] == 0);
            EvdariaPlpNode.PlpIds[id]++;

            return retval;
        }

        //-----------------------------------------------------------------------

        private void ReturnPlpId(int id)
        {
            // The ID must lie in 0..63 and be held at least once. A return for an unheld or
            // out-of-range ID throws, with the ID appended to the message. Example: count 2 for ID
            // 5 becomes 1, and ID 5 stays reserved for the other holder.
            if ((id >= 0) && (id < EvdariaPlpNode.MaxNumPlps) && (EvdariaPlpNode.PlpIds[id] >= 1))
            {
                EvdariaPlpNode.PlpIds[id]--;
            }
            else
            {
                throw new ApplicationException("PLP was not in use" + id.ToString());
            }
        }

        //-----------------------------------------------------------------------

        public EvdariaPlpNode(TreeListViewNode parent)
        {
            // Any exception after this point is caught below. The catch disposes the node, so Free
            // gives back a reserved ID, and then rethrows to the caller.
            try
            {
                // Initialize the administration of PLP Ids that have been given away
                this.InitPlpIdAdmin();

                // Allocate a default PLP parameter set
                int id = this.GetFreePlpId();
                // The new parameter set is created with the reserved ID and then filled with
                // defaults for that ID.
                m_PlpParams = new Gen.TAtsc3PlpPars(id);
                m_PlpParams.SetDefault(id);
                // The superframe MIMO mode starts as eTx1 until SetMimoMode is called, which
                // leaves all four MIMO boxes disabled further down.
                m_SfMimoMode = Gen.tMimoMode.eTx1;

                // Take color from tree view
                StyleFromParent = false;

                // Let the node display some parameter settings
                for (uint i = 0; i < 28; i++)
                {
                    // 28 blank sub-items are added first so the setters below can replace slots
                    // 0..26 by index; slot 27 stays a blank sub-item.
                    this.SubItems.Add(new TreeListViewSubItem());
                }

                this.SubItemPlpId = new EvdariaSubItemTextNum(this, m_PlpParams.m_Id, 63, 29, "Unique identification of PLP in an ATSC 3.0 system, range: 0..63");
                this.SubItemPlpId.ShowControl = false;

                this.SubItemPlpModulation = new EvdariaSubItemModulation(this, m_PlpParams.m_Modulation, 75, "PLP modulation");
                this.SubItemPlpModulation.ShowControl = false;

                this.SubItemPlpCoderate = new EvdariaSubItemCoderate(this, m_PlpParams.m_CodeRate, 70, "PLP code rate");
                this.SubItemPlpCoderate.ShowControl = false;

                this.SubItemPlpFecLength = new EvdariaSubItemFecSize(this, m_PlpParams.m_FecCodeLength, 52, "PLP FEC-code length");
                this.SubItemPlpFecLength.ShowControl = false;

                this.SubItemPlpFecOuter = new EvdariaSubItemFecOuter(this, m_PlpParams.m_FecOuterCode, 50, "PLP FEC-outer code");
                this.SubItemPlpFecOuter.ShowControl = false;

                this.SubItemPlpLlsFlag = new EvdariaSubItemCheckBox(this, m_PlpParams.m_LlsFlag, 40, "Low-level signaling present in this PLP");
                
                this.SubItemPlpCoreLayer = new EvdariaSubItemCheckBox(this, (m_PlpParams.m_Layer == Gen.tPlpLayer.eCoreLayer), 40, "Core layer PLP");
                
                // The spinner range 0..30 is the same one OnPlpLdmLevelChanged enforces. By the
                // tooltip's rule, value 6 gives 3 dB and value 20 gives 15 dB.
                this.SubItemPlpLdmLevel = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_LdmInjectLevel, 0, 30, 55, "Enhanced PLP’s injection level relative to the core PLP.\nValue:  0 .. 10 => Injection Level [dB] = Value/2.0 dB\nValue: 11 .. 30 => Injection Level [dB] = Value – 5.0 dB",
                    DecToText);
                this.SubItemPlpLdmLevel.ShowControl = false;

                this.SubItemPlpDispersed = new EvdariaSubItemCheckBox(this, (m_PlpParams.m_PlpType == Gen.tPlpType.eDispersed), 40, "Dispersed PLP");

                this.SubItemPlpNumSubslices = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_NumSubslices, 1, 16384, 62, "Number of subslices", DecToText);
                this.SubItemPlpNumSubslices.ShowControl = false;

                this.SubItemPlpSubsliceInterval = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_SubsliceInterval, 1, 16777215, 80, "Subslice interval", DecToText);
                this.SubItemPlpSubsliceInterval.ShowControl = false;

                this.SubItemPlpTiMode = new EvdariaSubItemTiMode(this, m_PlpParams.m_TiMode, 55, "PLP time interleaver mode");
                this.SubItemPlpTiMode.ShowControl = false;

                this.SubItemPlpCtiDepth = new EvdariaSubItemCtiDepth(this, m_PlpParams.m_CtiDepth, 55, "PLP CTI depth");
                this.SubItemPlpCtiDepth.ShowControl = false;

                this.SubItemPlpExtendedIl = new EvdariaSubItemCheckBox(this, m_PlpParams.m_TiExtInterleaving, 40, "Enable extended interleaving for either CTI or HTI");

                this.SubItemPlpInterSubframe = new EvdariaSubItemCheckBox(this, m_PlpParams.m_HtiInterSubframe, 40, "Enable HTI inter-subframe interleaving.\n(Using convolutional delay line)");

                this.SubItemPlpNumTiBlocks = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_HtiNumTiBlocks, 0, 16, 54, "If inter-subframe interleaving is disabled: the number of TI blocks per interleaving frame. If inter-subframe interleaving is enabled: the number of subframes over which cells from one TI block are carried. Range: 1..16", DecToText);
                this.SubItemPlpNumTiBlocks.ShowControl = false;

                this.SubItemPlpNumFecBlocksMax = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_HtiNumFecBlocksMax, 0, 4096, 65, "The maximum number of FEC blocks per interleaving frame for this PLP: 1..4096", DecToText);
                this.SubItemPlpNumFecBlocksMax.ShowControl = false;

                this.SubItemPlpCellIl = new EvdariaSubItemCheckBox(this, m_PlpParams.m_HtiCellInterleaver, 40, "Enable HTI cell-interleaving");

                this.SubItemCorePlpId = new EvdariaSubItemTextNum(this, m_PlpParams.m_CoreLayerPlpId, 63, 45, "If enhanced layer, the PLP ID of the corresponding core layer: 0..63");
                this.SubItemCorePlpId.ShowControl = false;

                // Size and start take -1 as their lower bound so the spinner can reach the Auto
                // value. DecWithAutoToText shows -1 as Auto and any other value with digit
                // grouping.
                this.SubItemPlpSize = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_PlpSize, -1, 16777215, 80, "For core layer: the number of PLP data cells per subframe, Auto means to use the full subframe.\n" + 
                    "For enhanced layer: the number of PLP data cells for the enhanced layer, Auto means to use the complete size of the corresponding core PLP.", DecWithAutoToText);
                this.SubItemPlpSize.ShowControl = false;

                this.SubItemPlpStart = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_PlpStart, -1, 16777215, 80, "For core layer: the PLP starting cell.\n For enhanced layer: the PLP starting cell relative to the corresponding core PLP.\nAuto means the PLP starting cell is automatically determined.", DecWithAutoToText);
                this.SubItemPlpStart.ShowControl = false;

                this.SubItemPlpNumFecBlocks = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_HtiNumFecBlocks, 0, 4096, 75, "The number of FEC blocks per interleaving frame for this PLP: 1..4096", DecToText);
                this.SubItemPlpNumFecBlocks.ShowControl = false;

                this.SubItemPlpNumFecBlocksMax = new EvdariaSubItemUpDownNum(this, m_PlpParams.m_HtiNumFecBlocksMax, 0, 4096, 65, "The maximum number of FEC blocks per interleaving frame for this PLP: 1..4096", DecToText);
                this.SubItemPlpNumFecBlocksMax.ShowControl = false;

                // These four MIMO boxes are the only cells whose enablement depends on
                // m_SfMimoMode rather than on the PLP parameters.
                this.SubItemPlpMimo = new EvdariaSubItemCheckBox(this, m_PlpParams.m_PlpMimo, 40, "Enable MIMO for this PLP if current subframe uses MIMO-mixed");
                this.SubItemPlpMimoIqItl = new EvdariaSubItemCheckBox(this, m_PlpParams.m_PlpMimoIqInterleaving, 40, "Enable IQ polarization interleaving option of MIMO precoding");
                this.SubItemPlpMimoStrComb = new EvdariaSubItemCheckBox(this, m_PlpParams.m_PlpMimoStreamCombining, 40, "Enable stream combining option of MIMO precoding");
                this.SubItemPlpMimoPh = new EvdariaSubItemCheckBox(this, m_PlpParams.m_PlpMimoPhaseHopping, 40, "Enable phase hopping option of MIMO precoding");

                // Review this to only have controls that are currently valid
                Gen.TAtsc3PlpPars plpPars = this.m_PlpParams;
                
                // The rules below repeat UpdateGuiItems for the default parameters. A rule changed
                // in one place must also be changed in the other, or new nodes and edited nodes
                // disagree.
                bool isCoreLayer = (plpPars.m_Layer == Gen.tPlpLayer.eCoreLayer);
                bool dispersed = (plpPars.m_PlpType == Gen.tPlpType.eDispersed);
                Gen.tTiMode ti = plpPars.m_TiMode;
                bool ctiMode = (ti == Gen.tTiMode.eConvolutional);
                bool htiMode = (ti == Gen.tTiMode.eHybridTimeFreq);

                // LDM injection level applies only to enhanced-layer PLPs, while the dispersion
                // box and TI mode apply only to core-layer PLPs.
                this.SubItemPlpLdmLevel.Enabled = !isCoreLayer;

                this.SubItemPlpDispersed.Enabled = isCoreLayer;

                if (isCoreLayer && dispersed)
                {
                    this.SubItemPlpNumSubslices.Enabled = true;
                }
                else
                {
                    this.SubItemPlpNumSubslices.Enabled = false;
                }

                if (isCoreLayer && dispersed)
                {
                    this.SubItemPlpSubsliceInterval.Enabled = true;
                }
                else
                {
                    this.SubItemPlpSubsliceInterval.Enabled = false;
                }

                this.SubItemPlpTiMode.Enabled = isCoreLayer;

                if (isCoreLayer && ctiMode)
                {
                    this.SubItemPlpCtiDepth.Enabled = true;
                }
                else
                {
                    this.SubItemPlpCtiDepth.Enabled = false;
                }

                if (isCoreLayer && (ctiMode || htiMode))
                {
                    this.SubItemPlpExtendedIl.Enabled = true;
                }
                else
                {
                    this.SubItemPlpExtendedIl.Enabled = false;
                }

                if (isCoreLayer && htiMode)
                {
                    this.SubItemPlpInterSubframe.Enabled = true;
                }
                else
                {
                    this.SubItemPlpInterSubframe.Enabled = false;
                }

                if (isCoreLayer && htiMode)
                {
                    this.SubItemPlpNumTiBlocks.Enabled = true;
                }
                else
                {
                    this.SubItemPlpNumTiBlocks.Enabled = false;
                }

                if (isCoreLayer && htiMode)
                {
                    this.SubItemPlpNumFecBlocksMax.Enabled = true;
                }
                else
                {
                    this.SubItemPlpNumFecBlocksMax.Enabled = false;
                }

                if (isCoreLayer && htiMode)
                {
                    this.SubItemPlpCellIl.Enabled = true;
                }
                else
                {
                    this.SubItemPlpCellIl.Enabled = false;
                }

                this.SubItemCorePlpId.Enabled = !isCoreLayer;
                this.SubItemPlpSize.Enabled = !htiMode;

                if (isCoreLayer && htiMode)
                {
                    this.SubItemPlpNumFecBlocks.Enabled = true;
                }
                else
                {
                    this.SubItemPlpNumFecBlocks.Enabled = false;
                }

                // Mimo is enabled only under eMix, and the three precoding options under any mode
                // but eTx1; with eTx1 set above, all four start disabled.
                this.SubItemPlpMimo.Enabled = (this.m_SfMimoMode == Gen.tMimoMode.eMix);
                this.SubItemPlpMimoIqItl.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);
                this.SubItemPlpMimoStrComb.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);
                this.SubItemPlpMimoPh.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);

                // Every new node starts with a PRBS source and the matching "PRBS" label in slot
                // 26; SetPlpParams and DoubleClicked keep the label in step later.
                m_PlpParams.PlpSource = new Gen.TPlpInPrbs(50000000, 1200);
                this.SubItemPlpSource = new EvdariaSubItemItemInfo(this, "PRBS", 70);

                // Handlers are attached only after all initial values are in place. Check boxes
                // get no handler here because Toggle updates their parameters directly.
                this.SubItemPlpId.ValueChanged += new ValueChangedEventHandler(OnPlpIdChanged);
                this.SubItemPlpModulation.ValueChanged += new ValueChangedEventHandler(OnPlpModulationChanged);
                this.SubItemPlpCoderate.ValueChanged += new ValueChangedEventHandler(OnPlpCoderateChanged);
                this.SubItemPlpFecLength.ValueChanged += new ValueChangedEventHandler(OnPlpFecLengthChanged);
                this.SubItemPlpFecOuter.ValueChanged += new ValueChangedEventHandler(OnPlpFecOuterChanged);
                this.SubItemPlpLdmLevel.ValueChanged += new ValueChangedEventHandler(OnPlpLdmLevelChanged);
                this.SubItemPlpNumSubslices.ValueChanged += new ValueChangedEventHandler(OnPlpNumSubslicesChanged);
                this.SubItemPlpSubsliceInterval.ValueChanged += new ValueChangedEventHandler(OnPlpSubsliceItvChanged);
                this.SubItemPlpTiMode.ValueChanged += new ValueChangedEventHandler(OnPlpTiModeChanged);
                this.SubItemPlpCtiDepth.ValueChanged += new ValueChangedEventHandler(OnPlpCtiDepthChanged);
                this.SubItemPlpNumTiBlocks.ValueChanged += new ValueChangedEventHandler(OnPlpNumTiBlocksChanged);
                this.SubItemPlpNumFecBlocksMax.ValueChanged += new ValueChangedEventHandler(OnPlpNumFecBlocksMaxChanged);
                this.SubItemCorePlpId.ValueChanged += new ValueChangedEventHandler(OnPlpCorePlpIdChanged);
                this.SubItemPlpSize.ValueChanged += new ValueChangedEventHandler(OnPlpSizeChanged);
                this.SubItemPlpStart.ValueChanged += new ValueChangedEventHandler(OnPlpStartChanged);
                this.SubItemPlpNumFecBlocks.ValueChanged += new ValueChangedEventHandler(OnPlpNumFecBlocksChanged);

                // Copies the parent's colour styles; StyleFromParent was turned off above.
                this.CopyColorStyles(parent);
            }
            catch
            {
                // Free gives back the reserved ID when m_PlpParams was set. If GetFreePlpId itself
                // threw, m_PlpParams is still null and no count is changed.
                this.Dispose();
                throw;
            }
        }

        //-----------------------------------------------------------------------

        private void Free()
        {
            // The ID must be returned while m_PlpParams still holds it. ResetToDispose replaces
            // the parameters with ID 0, so returning afterwards would decrement slot 0 instead.
            // A node whose constructor found no free ID holds none.
            if (m_PlpParams != null)
                this.ReturnPlpId(m_PlpParams.m_Id);

            // Sub-items are removed from the front one at a time, and each is disposed only after
            // it has left the collection. Child nodes are then cleared the same way.
            while (this.SubItems.Count > 0)
            {
                TreeListViewSubItem si = this.SubItems[0] as TreeListViewSubItem;
                this.SubItems.RemoveAt(0);
                si?.Dispose();
            }

            while (this.Nodes.Count > 0)
            {
                TreeListViewNode n = this.Nodes[0];
                this.Nodes.RemoveAt(0);
                n?.Dispose();
            }
            // Leaves a fresh parameter set in m_PlpParams instead of the released one; the ID-0
            // count in PlpIds is not touched.
            this.ResetToDispose();
        }

        private void ResetToDispose()
        {
            // Only swaps the object and changes no count in PlpIds. For that reason the finalizer
            // path, which calls only this, never gives back an ID.
            this.m_PlpParams = new Gen.TAtsc3PlpPars(0);
        }

        //-----------------------------------------------------------------------

        public void SetMimoMode(Gen.tMimoMode mimoMode)
        {
            // Stores the superframe mode and reruns enablement on the current parameters.
            // PlpParamsChanged is not raised, so listeners see the new MIMO masking only on their
            // next GetPlpParams.
            this.m_SfMimoMode = mimoMode;
            this.UpdateGuiItems(m_PlpParams);
        }

        //-----------------------------------------------------------------------

        // Get the PLP parameters that are associated with this PLP node
        public Gen.TAtsc3PlpPars GetPlpParams()
        {

            // Works on a copy made by op_Assign, so the masking below never alters m_PlpParams.
            // Values entered in a column that later becomes disabled come back when that column is
            // enabled again.
            Gen.TAtsc3PlpPars plp = new Gen.TAtsc3PlpPars(0);
            plp.op_Assign(m_PlpParams);

            // Each disabled cell forces its field to a neutral value. Example: an enhanced-layer
            // PLP with a stored TI mode of eHybridTimeFreq is returned with eNoMode, eNone CTI
            // depth, and zero TI and FEC block counts.
            if (!this.SubItemPlpLdmLevel.Enabled)
                plp.m_LdmInjectLevel = 0;

            if (!this.SubItemPlpDispersed.Enabled)
                plp.m_PlpType = Gen.tPlpType.eNonDispersed;

            if (!this.SubItemPlpNumSubslices.Enabled)
                plp.m_NumSubslices = 0;

            if (!this.SubItemPlpSubsliceInterval.Enabled)
                plp.m_SubsliceInterval = 0;

            if (!this.SubItemPlpTiMode.Enabled)
                plp.m_TiMode = Gen.tTiMode.eNoMode;

            if (!this.SubItemPlpCtiDepth.Enabled)
                plp.m_CtiDepth = Gen.tCtiDepth.eNone;

            if (!this.SubItemPlpExtendedIl.Enabled)
                plp.m_TiExtInterleaving = false;

            if (!this.SubItemPlpInterSubframe.Enabled)
                plp.m_HtiInterSubframe = false;

            if (!this.SubItemPlpNumTiBlocks.Enabled)
                plp.m_HtiNumTiBlocks = 0;

            if (!this.SubItemPlpNumFecBlocksMax.Enabled)
                plp.m_HtiNumFecBlocksMax = 0;

            if (!this.SubItemPlpCellIl.Enabled)
                plp.m_HtiCellInterleaver = false;

            if (!this.SubItemCorePlpId.Enabled)
                plp.m_CoreLayerPlpId = 0;

            // Size falls back to -1, the value shown as Auto, rather than to 0. Under hybrid TI
            // size is disabled for both layers, so it is always returned as -1 there.
            if (!this.SubItemPlpSize.Enabled)
                plp.m_PlpSize = -1;

            if (!this.SubItemPlpNumFecBlocks.Enabled)
                plp.m_HtiNumFecBlocks = 0;

            if (!this.SubItemPlpMimo.Enabled)
                plp.m_PlpMimo = false;

            if (!this.SubItemPlpMimoIqItl.Enabled)
                plp.m_PlpMimoIqInterleaving = false;

            if (!this.SubItemPlpMimoStrComb.Enabled)
                plp.m_PlpMimoStreamCombining = false;

            if (!this.SubItemPlpMimoPh.Enabled)
                plp.m_PlpMimoPhaseHopping = false;

            
            // Modulation, code rate, FEC settings, LLS flag, layer, start, ID and source are
            // returned exactly as stored.
            return plp;
        }


        //-----------------------------------------------------------------------

        // Get the PLP parameters that are associated with this PLP node
        // Conect the PLP Source with the LMT Multicast info
        public Gen.TLmtPlp GetPlpLmtPars()
        {

            // Only the ID and the multicast list are filled in; the list is written by the current
            // source through the ref parameter.
            Gen.TLmtPlp lmtPlp = new Gen.TLmtPlp();
            lmtPlp.m_PlpId = this.m_PlpParams.m_Id;
            this.m_PlpParams.PlpSource.DetermineLmtPars(ref lmtPlp.m_Multicasts);
            return lmtPlp;
        }

        //-----------------------------------------------------------------------

        // Set the PLP parameters that are associated with this PLP node
        public void SetPlpParams(Gen.TAtsc3PlpPars plp)
        {
            // An ID of -1 means keep this node's ID; the incoming object itself is changed to
            // carry that ID.
            if (plp.m_Id == -1)
            {
                plp.m_Id = this.m_PlpParams.m_Id;
            }

            // Simply set the PLP parameters. Post-process these
            // settings in the various dialogs that are handling their own constraints
            this.SubItemPlpId.Number = plp.m_Id;
            this.SubItemPlpModulation.Modulation = plp.m_Modulation;
            this.SubItemPlpCoderate.Coderate = plp.m_CodeRate;
            this.SubItemPlpFecLength.FecSize = plp.m_FecCodeLength;
            this.SubItemPlpFecOuter.FecOuter = plp.m_FecOuterCode;
            this.SubItemPlpLlsFlag.CheckState = plp.m_LlsFlag;
            this.SubItemPlpCoreLayer.CheckState = (plp.m_Layer == Gen.tPlpLayer.eCoreLayer);
            this.SubItemPlpLdmLevel.Number = plp.m_LdmInjectLevel;
            this.SubItemPlpDispersed.CheckState = (plp.m_PlpType == Gen.tPlpType.eDispersed);
            this.SubItemPlpNumSubslices.Number = plp.m_NumSubslices;
            this.SubItemPlpSubsliceInterval.Number = plp.m_SubsliceInterval;
            this.SubItemPlpTiMode.TiMode = plp.m_TiMode;
            this.SubItemPlpCtiDepth.CtiDepth = plp.m_CtiDepth;
            this.SubItemPlpExtendedIl.CheckState = plp.m_TiExtInterleaving;
            this.SubItemPlpInterSubframe.CheckState = plp.m_HtiInterSubframe;
            this.SubItemPlpNumTiBlocks.Number = plp.m_HtiNumTiBlocks;
            this.SubItemPlpNumFecBlocksMax.Number = plp.m_HtiNumFecBlocksMax;
            this.SubItemPlpCellIl.CheckState = plp.m_HtiCellInterleaver;
            this.SubItemPlpNumSubslices.Number = plp.m_NumSubslices;
            this.SubItemCorePlpId.Number = plp.m_CoreLayerPlpId;
            this.SubItemPlpSize.Number = plp.m_PlpSize;
            this.SubItemPlpStart.Number = plp.m_PlpStart;
            this.SubItemPlpNumFecBlocks.Number = plp.m_HtiNumFecBlocks;
            this.SubItemPlpMimo.CheckState = plp.m_PlpMimo;
            this.SubItemPlpMimoIqItl.CheckState = plp.m_PlpMimoIqInterleaving;
            this.SubItemPlpMimoStrComb.CheckState = plp.m_PlpMimoStreamCombining;
            this.SubItemPlpMimoPh.CheckState = plp.m_PlpMimoPhaseHopping;
            // Enablement is computed from the incoming plp, because m_PlpParams still holds the
            // old values at this point.
            this.UpdateGuiItems(plp);

            // Update to the right not-playing icon
            Type srcType = plp.PlpSource.GetType();
            // An unrecognised source type throws here. At that point the cells already show the
            // new values, but the ID counts and m_PlpParams still hold the old ones.
            if (srcType == typeof(Gen.TPlpInPcapFile))
                this.SubItemPlpSource.ItemInfo = "File";
            else if (srcType == typeof(Gen.TPlpInPrbs))
                this.SubItemPlpSource.ItemInfo = "PRBS";
            else if (srcType == typeof(Gen.TPlpInAlpIp))
                this.SubItemPlpSource.ItemInfo = "ALP";
            else if (srcType == typeof(Gen.TPlpInIp))
                this.SubItemPlpSource.ItemInfo = "IP";
            else
                throw new ApplicationException("Unsupported PLP source");

            // The old ID is released and then the new one reserved. When the ID is unchanged its
            // count goes 1 to 0 to 1. When another node already holds the new ID, AllocPlpId still
            // raises its count, for example to 2, and its result is not used here.
            this.ReturnPlpId(m_PlpParams.m_Id);
            this.AllocPlpId(plp.m_Id);
            // The values are copied into the existing object rather than stored by reference, so
            // later edits do not reach the caller's plp.
            m_PlpParams.op_Assign(plp);
            this.UpdateSubItems();
        }

        //-----------------------------------------------------------------------

        public void UpdateSubItems()
        {
            // Only clears m_PreventCheckBoxRecursion; no cell is reloaded from m_PlpParams here.
            this.m_PreventCheckBoxRecursion = false;            
        }

        //-----------------------------------------------------------------------

        public void UpdateGuiItems(Gen.TAtsc3PlpPars plpPars)
        {
          
            // Any TI mode other than convolutional or hybrid leaves both ctiMode and htiMode
            // false, which disables every interleaver column.
            bool isCoreLayer = (plpPars.m_Layer == Gen.tPlpLayer.eCoreLayer);
            bool dispersed = (plpPars.m_PlpType == Gen.tPlpType.eDispersed);
            Gen.tTiMode ti = plpPars.m_TiMode;
            bool ctiMode = (ti == Gen.tTiMode.eConvolutional);
            bool htiMode = (ti == Gen.tTiMode.eHybridTimeFreq);

            this.SubItemPlpLdmLevel.Enabled = !isCoreLayer;

            this.SubItemPlpDispersed.Enabled = isCoreLayer;

            // Subslice count and interval apply only to a dispersed core-layer PLP. Example: a
            // non-dispersed core PLP disables both, and GetPlpParams returns 0 for them.
            if (isCoreLayer && dispersed)
            {
                this.SubItemPlpNumSubslices.Enabled = true;
            }
            else
            {
                this.SubItemPlpNumSubslices.Enabled = false;
            }

            if (isCoreLayer && dispersed)
            {
                this.SubItemPlpSubsliceInterval.Enabled = true;
            }
            else
            {
                this.SubItemPlpSubsliceInterval.Enabled = false;
            }

            this.SubItemPlpTiMode.Enabled = isCoreLayer;

            // CTI depth needs convolutional TI, while extended interleaving accepts either
            // convolutional or hybrid TI.
            if (isCoreLayer && ctiMode)
            {
                this.SubItemPlpCtiDepth.Enabled = true;
            }
            else
            {
                this.SubItemPlpCtiDepth.Enabled = false;
            }

            if (isCoreLayer && (ctiMode || htiMode))
            {
                this.SubItemPlpExtendedIl.Enabled = true;
            }
            else
            {
                this.SubItemPlpExtendedIl.Enabled = false;
            }

            // Inter-subframe interleaving, TI block count, maximum FEC blocks, cell interleaving
            // and, further down, the FEC block count all require a core layer with hybrid TI.
            if (isCoreLayer && htiMode)
            {
                this.SubItemPlpInterSubframe.Enabled = true;
            }
            else
            {
                this.SubItemPlpInterSubframe.Enabled = false;
            }

            if (isCoreLayer && htiMode)
            {
                this.SubItemPlpNumTiBlocks.Enabled = true;
            }
            else
            {
                this.SubItemPlpNumTiBlocks.Enabled = false;
            }

            if (isCoreLayer && htiMode)
            {
                this.SubItemPlpNumFecBlocksMax.Enabled = true;
            }
            else
            {
                this.SubItemPlpNumFecBlocksMax.Enabled = false;
            }

            if (isCoreLayer && htiMode)
            {
                this.SubItemPlpCellIl.Enabled = true;
            }
            else
            {
                this.SubItemPlpCellIl.Enabled = false;
            }

            // Core PLP ID is editable only for enhanced layers. Size depends on TI mode alone and
            // is disabled under hybrid TI for both layers.
            this.SubItemCorePlpId.Enabled = !isCoreLayer;
            this.SubItemPlpSize.Enabled = !htiMode;

            if (isCoreLayer && htiMode)
            {
                this.SubItemPlpNumFecBlocks.Enabled = true;
            }
            else
            {
                this.SubItemPlpNumFecBlocks.Enabled = false;
            }

            // Example: under eMix all four MIMO boxes are enabled; under eTx1 none is; under any
            // other mode the three precoding options are enabled and the per-PLP MIMO box is not.
            this.SubItemPlpMimo.Enabled = (this.m_SfMimoMode == Gen.tMimoMode.eMix);
            this.SubItemPlpMimoIqItl.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);
            this.SubItemPlpMimoStrComb.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);
            this.SubItemPlpMimoPh.Enabled = (this.m_SfMimoMode != Gen.tMimoMode.eTx1);
        }


        //-----------------------------------------------------------------------

        // On a subitem change of the PLP ID
        private void OnPlpIdChanged(object sender, ValueChangedEventArgs e)
        {
            // The text cell delivers an int. Accepted starts false so an ID that is already held
            // is rejected.
            int newPlpId = (int)e.Value;
            e.Accepted = false;

            // Only a count of exactly zero counts as free here. Example: moving from ID 3 to a
            // free ID 7 drops count 3 from 1 to 0, raises count 7 to 1, and stores 7.
            if (EvdariaPlpNode.PlpIds[newPlpId] == 0)
            {
                EvdariaPlpNode.PlpIds[m_PlpParams.m_Id]--;
                EvdariaPlpNode.PlpIds[newPlpId]++;
                m_PlpParams.m_Id = newPlpId;
                e.Accepted = true;
                // Passes the ValueChangedEventArgs on as the event arguments, unlike Toggle and
                // DoubleClicked, which pass EventArgs.Empty.
                this.PlpParamsChanged?.Invoke(this, e);
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpModulationChanged(object sender, ValueChangedEventArgs e)
        {
            // Enum cells need no range check: the value is cast and stored, and enablement is not
            // rerun because modulation affects no other column.
            m_PlpParams.m_Modulation = (Gen.tPlpModulation)e.Value;
            e.Accepted = true;
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        private void OnPlpCoderateChanged(object sender, ValueChangedEventArgs e)
        {
            m_PlpParams.m_CodeRate = (Gen.tPlpCodeRate)e.Value;
            e.Accepted = true;
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        private void OnPlpFecLengthChanged(object sender, ValueChangedEventArgs e)
        {
            m_PlpParams.m_FecCodeLength = (Gen.tFecCodeLength)e.Value;
            e.Accepted = true;
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        private void OnPlpFecOuterChanged(object sender, ValueChangedEventArgs e)
        {
            m_PlpParams.m_FecOuterCode = (Gen.tFecOuterCode)e.Value;
            e.Accepted = true;
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        // The TI mode decides which of the interleaver columns apply.
        private void OnPlpTiModeChanged(object sender, ValueChangedEventArgs e)
        {
            // Enablement is refreshed before PlpParamsChanged fires, so listeners calling
            // GetPlpParams already get the masking for the new TI mode.
            m_PlpParams.m_TiMode = (Gen.tTiMode)e.Value;
            e.Accepted = true;
            this.UpdateGuiItems(m_PlpParams);
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        private void OnPlpCtiDepthChanged(object sender, ValueChangedEventArgs e)
        {
            m_PlpParams.m_CtiDepth = (Gen.tCtiDepth)e.Value;
            e.Accepted = true;
            PlpParamsChanged?.Invoke(this, e);
        }

        //-----------------------------------------------------------------------
        private void OnPlpCorePlpIdChanged(object sender, ValueChangedEventArgs e)
        {
            // 0..63 is the same range as the shared ID array; the core ID entered here is not
            // reserved or counted in PlpIds.
            int minCorePlpId = 0;
            int maxCorePlpId = 63;
            // The text cell delivers an int; "-" arrives as -1 and is rejected.
            int value = (int)e.Value;
            if ((value >= minCorePlpId) && (value <= maxCorePlpId))
            {
                m_PlpParams.m_CoreLayerPlpId = value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpLdmLevelChanged(object sender, ValueChangedEventArgs e)
        {
            int minLdmLevel = 0;
            int maxLdmLevel = 30;
            // Up-down cells deliver a decimal. The bounds are compared as decimals, and the value
            // is cut to int only after it passes. Example: 30 is accepted, while 31 is rejected
            // and the old level is kept.
            decimal value = (decimal)e.Value;
            if ((value >= minLdmLevel) && (value <= maxLdmLevel))
            {
                m_PlpParams.m_LdmInjectLevel = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpNumSubslicesChanged(object sender, ValueChangedEventArgs e)
        {
            int minNumSubslices = 1;
            int maxNumSubslices = 16384;
            // Range 1..16384 matches the spinner bounds set in the constructor, so any spinner
            // value is accepted.
            decimal value = (decimal)e.Value;
            if ((value >= minNumSubslices) && (value <= maxNumSubslices))
            {
                m_PlpParams.m_NumSubslices = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpSubsliceItvChanged(object sender, ValueChangedEventArgs e)
        {
            int minSubsliceInterval = 1;
            int maxSubsliceInterval = 16777215;
            // The upper bound 16777215 is 2^24 - 1, the same as the spinner's maximum.
            decimal value = (decimal)e.Value;
            if ((value >= minSubsliceInterval) && (value <= maxSubsliceInterval))
            {
                m_PlpParams.m_SubsliceInterval = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpNumTiBlocksChanged(object sender, ValueChangedEventArgs e)
        {
            int minNumTiBlocs = 1;
            int maxNumTiBlocks = 16;
            // The spinner allows 0 but only 1..16 is accepted here, so a 0 is rejected and the
            // stored count stays unchanged.
            decimal value = (decimal)e.Value;
            if ((value >= minNumTiBlocs) && (value <= maxNumTiBlocks))
            {
                m_PlpParams.m_HtiNumTiBlocks = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpNumFecBlocksMaxChanged(object sender, ValueChangedEventArgs e)
        {
            int minNumFecBlocksMax = 1;
            int maxNumFecBlocksMax = 4096;
            // Range 1..4096, while the spinner starts at 0; a 0 is rejected.
            decimal value = (decimal)e.Value;
            if ((value >= minNumFecBlocksMax) && (value <= maxNumFecBlocksMax))
            {
                m_PlpParams.m_HtiNumFecBlocksMax = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpSizeChanged(object sender, ValueChangedEventArgs e)
        {
            int minPlpSize = -1;
            int maxPlpSize = 16777215;
            // -1 lies inside the accepted range and is stored as the Auto marker.
            decimal value = (decimal)e.Value;
            if ((value >= minPlpSize) && (value <= maxPlpSize))
            {
                m_PlpParams.m_PlpSize = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpStartChanged(object sender, ValueChangedEventArgs e)
        {
            int minPlpStart = -1;
            int maxPlpStart = 16777215;
            // The same -1 Auto convention as size applies to the start cell.
            decimal value = (decimal)e.Value;
            if ((value >= minPlpStart) && (value <= maxPlpStart))
            {
                m_PlpParams.m_PlpStart = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }

        //-----------------------------------------------------------------------
        private void OnPlpNumFecBlocksChanged(object sender, ValueChangedEventArgs e)
        {
            int minNumFecBlocks = 1;
            int maxNumFecBlocks = 4096;
            // Range 1..4096; the spinner's 0 is rejected as for the maximum FEC block count.
            decimal value = (decimal)e.Value;
            if ((value >= minNumFecBlocks) && (value <= maxNumFecBlocks))
            {
                m_PlpParams.m_HtiNumFecBlocks = (int)value;
                e.Accepted = true;
                PlpParamsChanged?.Invoke(this, e);
            }
            else
            {
                e.Accepted = false;
            }
        }        
  
        //-----------------------------------------------------------------------

        private bool DecToText(decimal dec, ref string txt)
        {
            // Groups digits with the current culture's separator and shows no decimals. For
            // example, 16384 becomes "16,384" with a comma separator, and 0 still shows "0". The
            // method always returns true.
            txt = dec.ToString("###,###,##0");
            return true;
        }

        //-----------------------------------------------------------------------

        private bool DecWithAutoToText(decimal dec, ref string txt)
        {
            // -1 is the Auto marker used by size and start, so -1 becomes "Auto" and 1200 becomes
            // "1,200" with a comma separator.
            if (dec == -1)
            { 
                txt = "Auto";
            }
            else
            {
                txt = dec.ToString("###,###,##0");
            }
            return true;
        }

        //-----------------------------------------------------------------------

        private bool DecOutDelayToText(decimal dec, ref string txt)
        {
            // Same mapping as DecWithAutoToText: -1 shows as Auto and other values are grouped.
            if (dec == -1)
            {
                txt = "Auto";
            }
            else
            {
                txt = dec.ToString("###,###,##0");
            }
            return true;
        }

        //-----------------------------------------------------------------------

        public override void LeftMouseClicked(int column)
        {
            // Every left click goes through Toggle; clicks on columns without a check box return
            // false there and change nothing.
            this.Toggle(column);
        }

        //-----------------------------------------------------------------------
        public override bool Toggle(int column)
        {

            // Column numbers are the SubItems slots of the check boxes. Each branch flips the box
            // and copies its new state into m_PlpParams, and layer and dispersion map the bool
            // onto their enums. Enabled is not consulted, so a disabled box still flips, and its
            // value is masked only in GetPlpParams.
            if (column == 5)
            {
                SubItemPlpLlsFlag.CheckState = !SubItemPlpLlsFlag.CheckState;
                m_PlpParams.m_LlsFlag = SubItemPlpLlsFlag.CheckState;
            }
            else if (column == 6)
            {
                SubItemPlpCoreLayer.CheckState = !SubItemPlpCoreLayer.CheckState;
                if (SubItemPlpCoreLayer.CheckState)
                {
                    m_PlpParams.m_Layer = Gen.tPlpLayer.eCoreLayer;
                }
                else
                {
                    m_PlpParams.m_Layer = Gen.tPlpLayer.eEnhancedLayer;
                }
            }
            else if (column == 8)
            {
                SubItemPlpDispersed.CheckState = !SubItemPlpDispersed.CheckState;
                if (SubItemPlpDispersed.CheckState)
                {
                    m_PlpParams.m_PlpType = Gen.tPlpType.eDispersed;
                }
                else
                {
                    m_PlpParams.m_PlpType = Gen.tPlpType.eNonDispersed;
                }
            }
            else if (column == 13)
            {
                SubItemPlpExtendedIl.CheckState = !SubItemPlpExtendedIl.CheckState;
                m_PlpParams.m_TiExtInterleaving = SubItemPlpExtendedIl.CheckState;
            }
            else if (column == 14)
            {
                SubItemPlpInterSubframe.CheckState = !SubItemPlpInterSubframe.CheckState;
                m_PlpParams.m_HtiInterSubframe = SubItemPlpInterSubframe.CheckState;
            }
            else if (column == 17)
            {
                SubItemPlpCellIl.CheckState = !SubItemPlpCellIl.CheckState;
                m_PlpParams.m_HtiCellInterleaver = SubItemPlpCellIl.CheckState;
            }
            else if (column == 22)
            {
                SubItemPlpMimo.CheckState = !SubItemPlpMimo.CheckState;
                m_PlpParams.m_PlpMimo = SubItemPlpMimo.CheckState;
            }
            else if (column == 24)
            {
                SubItemPlpMimoIqItl.CheckState = !SubItemPlpMimoIqItl.CheckState;
                m_PlpParams.m_PlpMimoIqInterleaving = SubItemPlpMimoIqItl.CheckState;
            }
            else if (column == 23)
            {
                SubItemPlpMimoStrComb.CheckState = !SubItemPlpMimoStrComb.CheckState;
                m_PlpParams.m_PlpMimoStreamCombining = SubItemPlpMimoStrComb.CheckState;
            }
            else if (column == 25)
            {
                SubItemPlpMimoPh.CheckState = !SubItemPlpMimoPh.CheckState;
                m_PlpParams.m_PlpMimoPhaseHopping = SubItemPlpMimoPh.CheckState;
            }
            else
            {
                // column not supported
                return false;
            }
            // Enablement is rerun because the layer and dispersion boxes change which columns
            // apply. Listeners are notified only after that, with EventArgs.Empty.
            this.UpdateGuiItems(m_PlpParams);
            PlpParamsChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        //-----------------------------------------------------------------------

        public override void MouseMove(int column, System.Windows.Forms.IWin32Window window, int x, int y)
        {
            // Hovering only forwards to ShowToolTip with the same column and pointer position.
            this.ShowToolTip(column, window, x, y);
        }

        //-----------------------------------------------------------------------

        private void ShowToolTip(int column, System.Windows.Forms.IWin32Window window, int x, int y)
        {
            // Moves the tooltip 10 pixels below the pointer.
            y = y + 10;

            // Every check-box tooltip except the one under the pointer is closed first. Moving to
            // any other column, including columns without a check box, therefore leaves none open.
            if (column != 5) SubItemPlpLlsFlag.DeactivateToolTip();
            if (column != 6) SubItemPlpCoreLayer.DeactivateToolTip();
            if (column != 8) SubItemPlpDispersed.DeactivateToolTip();
            if (column != 13) SubItemPlpExtendedIl.DeactivateToolTip();
            if (column != 14) SubItemPlpInterSubframe.DeactivateToolTip();
            if (column != 17) SubItemPlpCellIl.DeactivateToolTip();
            if (column != 22) SubItemPlpMimo.DeactivateToolTip();
            if (column != 24) SubItemPlpMimoIqItl.DeactivateToolTip();
            if (column != 23) SubItemPlpMimoStrComb.DeactivateToolTip();
            if (column != 25) SubItemPlpMimoPh.DeactivateToolTip();
            

            // Only the ten check-box columns open a tooltip here; other columns just close them.
            if (column == 5)
            {
                SubItemPlpLlsFlag.ActivateToolTip(window, x, y);
            }
            else if (column == 6)
            {
                SubItemPlpCoreLayer.ActivateToolTip(window, x, y);
            }
            else if (column == 8)
            {
                SubItemPlpDispersed.ActivateToolTip(window, x, y);
            }
            else if (column == 13)
            {
                SubItemPlpExtendedIl.ActivateToolTip(window, x, y);
            }
            else if (column == 14)
            {
                SubItemPlpInterSubframe.ActivateToolTip(window, x, y);
            }
            else if (column == 17)
            {
                SubItemPlpCellIl.ActivateToolTip(window, x, y);
            }
            else if (column == 22)
            {
                SubItemPlpMimo.ActivateToolTip(window, x, y);
            }
            else if (column == 24)
            {
                SubItemPlpMimoIqItl.ActivateToolTip(window, x, y);
            }
            else if (column == 23)
            {
                SubItemPlpMimoStrComb.ActivateToolTip(window, x, y);
            }
            else if (column == 25)
            {
                SubItemPlpMimoPh.ActivateToolTip(window, x, y);
            }
        }

        //-----------------------------------------------------------------------

        public override void DoubleClicked(int column)
        {
            // The last column contains the source identification
            if (column == 26)
            {
                // The dialog starts from the current source, and only an OK result replaces it.
                PlpSourceDialog dlg = new PlpSourceDialog("PLP Source Selection");
                dlg.SetPlpSource(m_PlpParams.PlpSource);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    m_PlpParams.PlpSource = dlg.GetPlpSource();

                    // Update to the right not-playing icon
                    Type srcType = this.m_PlpParams.PlpSource.GetType();
                    // Same type-to-label mapping as SetPlpParams. An unsupported type throws after
                    // the new source has already been stored in m_PlpParams.
                    if (srcType == typeof(Gen.TPlpInPcapFile))
                        this.SubItemPlpSource.ItemInfo = "File";
                    else if (srcType == typeof(Gen.TPlpInPrbs))
                        this.SubItemPlpSource.ItemInfo = "PRBS";
                    else if (srcType == typeof(Gen.TPlpInAlpIp))
                        this.SubItemPlpSource.ItemInfo = "ALP";
                    else if (srcType == typeof(Gen.TPlpInIp))
                        this.SubItemPlpSource.ItemInfo = "IP";
                    else
                        throw new ApplicationException("Unsupported PLP source" );

                    this.UpdateSubItems();
                    PlpParamsChanged?.Invoke(this, EventArgs.Empty);
                }
                // The dialog is disposed after either answer.
                if (dlg != null) dlg.Dispose();
            }
            else
            {
                // A double-click on any other column changes no parameter, yet still clears the
                // recursion flag and raises PlpParamsChanged.
                this.UpdateSubItems();
                PlpParamsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        //-----------------------------------------------------------------------

        public override void CreateContextMenu(ContextMenuStrip contextMenuStrip, int column, EvdariaConfigNode node)
        {
            // Records the node and column the menu was opened on, then lets the parent build the
            // menu, passing this node as the target.
            this.ContextMenuNode = node;
            this.ContextMenuColumn = column;

            // Let the parent node add the relevant common items
            EvdariaConfigNode sfndvbxRootNode = Parent as EvdariaConfigNode;
            // Without an EvdariaConfigNode parent, the menu strip is left unchanged.
            if (sfndvbxRootNode != null)
            {
                sfndvbxRootNode.CreateContextMenu(contextMenuStrip, column, this);
            }
        }
        /// <summary>
        /// Routes to Dispose(true) and suppresses finalization; being sealed, it leaves
        /// Dispose(bool) as the only place a subclass can extend cleanup.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Managed path: Free gives back the ID and disposes the sub-items and child nodes.
            // base.Dispose sits in finally, so it runs even if ReturnPlpId throws.
            if (disposing)
            {
                try
                {
                    this.Free();
                }
                finally
                {
                    base.Dispose();
                }
            }
            else
            {
                // Finalizer path only swaps in a fresh parameter set; the count for this node's ID
                // in PlpIds is left unchanged.
                this.ResetToDispose();
            }
        }
    }    
}
