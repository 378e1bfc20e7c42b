/*
 * Shows a list of subframe configurations as rows of a TreeListView grid and converts between
 * those rows and lists of TAtsc3SubframePars. UserInit builds the 28 columns once.
 * SetSubframeConfig clears the grid and adds one EvdariaSubframeNode per list entry.
 * GetSubframeConfig and GetSubframeLmtPars read the rows back in grid order. Rows are added,
 * inserted, removed, moved and sorted through the context menu or the public AddItem, RemoveItem,
 * MoveUpItem, MoveDownItem and SortItems methods, and the alternating even/odd row styling is kept
 * in step as rows shift. Edits inside a row reach OnSubframeParamChanged and surface as
 * SubframeParamsChanged, as do adds, inserts, removals, clears and reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using LidorSystems.IntegralUI.Style;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;

using LidorSystems.IntegralUI;

using Atsc3Config;

namespace Atsc3Controls
{
    /// <summary>
    /// Row state is held by the nodes of treeListView1 rather than in fields here, so grid order is
    /// configuration order. The top-level nodes are expected to be EvdariaSubframeNode, because
    /// several methods cast them to that type.
    /// </summary>
    public class SubframeParams : EvdariaBaseTlvControl
    {
        /// <summary>
        /// Row limit. SetSubframeConfig rejects longer lists, AddSubframe throws once the grid
        /// holds this many rows, and the context menu stops offering add and insert at this count.
        /// </summary>
        private static int MaxNumSubframes = 256;

        /// <summary>
        /// No setup happens here; the columns and grid styling are built in the UserInit override.
        /// </summary>
        public SubframeParams()
        {
        }

        /// <summary>
        /// Raised after rows are added, inserted, removed, cleared or reloaded, and whenever a row
        /// raises its own SubframeParamsChanged. The sender is this control in every case, never
        /// the row. Moving and sorting rows do not raise it.
        /// </summary>
        public event EventHandler SubframeParamsChanged;

        /// <summary>
        /// Copies the delegate into a local before the null check, so a handler removed between the
        /// check and the call cannot turn the call into a null invocation.
        /// </summary>
        protected void raise_SubframeParamsChanged(object sender, EventArgs e)
        {
            EventHandler handler = SubframeParamsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The subframe row under the pointer when the context menu was built. The insert and
        /// remove handlers work on this row, not on the current selection. It is null when the menu
        /// opened on anything other than a EvdariaSubframeNode.
        /// </summary>
        private EvdariaConfigNode ContextMenuSubframeNode { get; set; }

        /// <summary>
        /// Builds the 28 grid columns and then fits individual ones by index. The column indexes
        /// here must match the sub-item order used by EvdariaSubframeNode. Reordering or removing
        /// columns shifts every index below.
        /// </summary>
        protected override void UserInit()
        {
            base.UserInit();

            TreeListViewColumn columnFFTSize;
            TreeListViewColumn columnGuardInt;
            TreeListViewColumn columnPilotPattern;
            TreeListViewColumn columnBoost;
            TreeListViewColumn columnSBSFirst;
            TreeListViewColumn columnSBSLast;
            TreeListViewColumn columnNumSymbols;
            TreeListViewColumn columnMISO;
            TreeListViewColumn columnMISONumTX;
            TreeListViewColumn columnMISOTXIdx;
            TreeListViewColumn columnMISOTXIdx2;
            TreeListViewColumn columnMIMOMode;
            TreeListViewColumn column;
            TreeListViewColumn columnNotUsed13;
            TreeListViewColumn columnNotUsed14;
            TreeListViewColumn columnNotUsed15;
            TreeListViewColumn columnNotUsed16;
            TreeListViewColumn columnNotUsed17;
            TreeListViewColumn columnNotUsed18;
            TreeListViewColumn columnNotUsed19;
            TreeListViewColumn columnNotUsed20;
            TreeListViewColumn columnNotUsed22;
            TreeListViewColumn columnNotUsed23;
            TreeListViewColumn columnNotUsed24;
            TreeListViewColumn columnNotUsed25;
            TreeListViewColumn columnNotUsed26;
            ListColumnFormatStyle columnformatStyle;
            ListColumnColorStyle columnNormalColorStyle;
            ListItemColorStyle treelistviewNormalColorStyle;
            int i;

            BorderCornerShape borderCornerShape;

            borderCornerShape = new BorderCornerShape();
            borderCornerShape.BottomRight =  LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape = new BorderCornerShape();
            borderCornerShape.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Rounded;

            borderCornerShape = new BorderCornerShape();
            borderCornerShape.BottomLeft =  LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape.TopLeft =  LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;
            borderCornerShape.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Rounded;

            // Loop counter for the column builder: 28 iterations, each adding one column, counting
            // down to zero.
            i = 28;

            // Every column starts with a centred header and centred content, and one color style
            // object shared by its normal, selected and hover states, so a column's background
            // does not change on hover or selection. The blocks below then override type, width
            // and header text by index.
            do
            {
                column = new TreeListViewColumn();
                column.StyleFromParent = false;
                column.FooterText = "";
                columnformatStyle = new ListColumnFormatStyle();
                columnformatStyle.HeaderTextAlign = ContentAlignment.MiddleCenter;
                columnformatStyle.ContentAlign = HorizontalAlignment.Center;
                column.FormatStyle = columnformatStyle;
                columnNormalColorStyle = new ListColumnColorStyle();
                columnNormalColorStyle.BackColor = BackGroundColor;
                column.NormalStyle = columnNormalColorStyle;
                column.SelectedStyle = columnNormalColorStyle;
                column.HoverStyle = columnNormalColorStyle;
                // Columns are appended in order, so after the loop indexes 0 to 27 exist and can
                // be addressed directly.
                treeListView1.Columns.Add(column);
                i -= 1;
            } while (i > 0);

            // FFT Size
            columnFFTSize = treeListView1.Columns[0];
            // Combobox columns show their editor in the normal, selected and hovered states. The
            // Text columns further down show theirs only on the selected row.
            columnFFTSize.ContentType = ColumnContentType.Combobox;
            columnFFTSize.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnFFTSize.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnFFTSize.HeaderText = "FFT-Size";
            columnFFTSize.Width = 73;
            columnFFTSize.FixedWidth = true;

            // Carrier Reduction
            columnGuardInt = treeListView1.Columns[4];
            // Index 4 is configured before indexes 1 to 3. Only the index and the HeaderText
            // decide which column is changed, not the order of these blocks or the variable names,
            // so from left to right the grid reads FFT-Size, Guard Interval, Pilot Pattern, Pilot
            // Boost, Carrier Reduct.
            columnGuardInt.ContentType = ColumnContentType.Combobox;
            columnGuardInt.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnGuardInt.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            // A newline in HeaderText splits the header over two lines, as in most headers here.
            columnGuardInt.HeaderText = "Carrier\nReduct";
            columnGuardInt.Width = 50;
            columnGuardInt.FixedWidth = true;

            // Guard Interval
            columnPilotPattern = treeListView1.Columns[1];
            columnPilotPattern.ContentType = ColumnContentType.Combobox;
            columnPilotPattern.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnPilotPattern.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnPilotPattern.HeaderText = "Guard\nInterval";
            columnPilotPattern.Width = 75;
            columnPilotPattern.FixedWidth = true;

            // Pilot Pattern
            columnBoost = treeListView1.Columns[2];
            // columnBoost holds index 2 (Pilot Pattern) here and is reassigned to index 3 below.
            // Each block edits only the column it has just read.
            columnBoost.ContentType = ColumnContentType.Combobox;
            columnBoost.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnBoost.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnBoost.HeaderText = "Pilot\nPattern";
            columnBoost.Width = 70;
            columnBoost.FixedWidth = true;

            // Pilot Boost
            columnBoost = treeListView1.Columns[3];
            columnBoost.ContentType = ColumnContentType.Combobox;
            columnBoost.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnBoost.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnBoost.HeaderText = "Pilot\nBoost";
            columnBoost.Width = 52;
            columnBoost.FixedWidth = true;

            // SBS First
            columnSBSFirst = treeListView1.Columns[5];
            // SBS First and SBS Last are plain text cells that show their editor only on the
            // selected row. They keep the centred content alignment set in the loop.
            columnSBSFirst.ContentType = ColumnContentType.Text;
            columnSBSFirst.ContentControlVisibility = ContentControlVisibility.Selected;
            columnSBSFirst.HeaderText = "SBS\nFirst";
            columnSBSFirst.Width = 40;
            columnSBSFirst.FixedWidth = true;

            // SBS Last
            columnSBSLast = treeListView1.Columns[6];
            columnSBSLast.ContentType = ColumnContentType.Text;
            columnSBSLast.ContentControlVisibility = ContentControlVisibility.Selected;
            columnSBSLast.HeaderText = "SBS\nLast";
            columnSBSLast.Width = 40;
            columnSBSLast.FixedWidth = true;

            // Num Symbols
            columnNumSymbols = treeListView1.Columns[7];
            columnNumSymbols.ContentType = ColumnContentType.Combobox;
            columnNumSymbols.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
           columnNumSymbols.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNumSymbols.HeaderText = "Num\nSymbols";
            columnNumSymbols.Width = 55;
            columnNumSymbols.FixedWidth = true;

            // Freq Interleaver
            columnNumSymbols = treeListView1.Columns[8];
            // columnNumSymbols now holds index 8. The Num Symbols column at index 7 is already
            // configured and is not changed again.
            columnNumSymbols.ContentType = ColumnContentType.Text;
            columnNumSymbols.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNumSymbols.HeaderText = "Freq\nIL";
            columnNumSymbols.Width = 40;
            columnNumSymbols.FixedWidth = true;

            // MISO
            columnMISO = treeListView1.Columns[9];
            columnMISO.ContentType = ColumnContentType.Combobox;
            columnMISO.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnMISO.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnMISO.HeaderText = "MISO";
            columnMISO.Width = 62;
            columnMISO.FixedWidth = true;

            // MISO Num TX
            columnMISONumTX = treeListView1.Columns[10];
            columnMISONumTX.ContentType = ColumnContentType.Combobox;
            columnMISONumTX.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnMISONumTX.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnMISONumTX.HeaderText = "MISO\nNum TX";
            columnMISONumTX.Width = 80;
            columnMISONumTX.FixedWidth = true;

            // MISO TX Idx
            columnMISOTXIdx = treeListView1.Columns[11];
            columnMISOTXIdx.ContentType = ColumnContentType.Combobox;
            columnMISOTXIdx.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnMISOTXIdx.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnMISOTXIdx.HeaderText = "MISO\nTX Idx";
            columnMISOTXIdx.Width = 55;
            columnMISOTXIdx.FixedWidth = true;
            
            // MISO TX Idx2
            columnMISOTXIdx2 = treeListView1.Columns[12];
            columnMISOTXIdx2.ContentType = ColumnContentType.Combobox;
            columnMISOTXIdx2.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnMISOTXIdx2.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnMISOTXIdx2.HeaderText = "MISO\nTX Idx2";
            columnMISOTXIdx2.Width = 55;
            columnMISOTXIdx2.FixedWidth = true;

            // MIMO Mode
            columnMIMOMode = treeListView1.Columns[21];
            // MIMO Mode sits at index 21, after the untitled columns 13 to 20. It is the only
            // column with a header among those configured past index 12.
            columnMIMOMode.ContentType = ColumnContentType.Combobox;
            columnMIMOMode.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnMIMOMode.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnMIMOMode.HeaderText = "MIMO\nMode";
            columnMIMOMode.Width = 75;
            columnMIMOMode.FixedWidth = true;

            // Columns 13 to 20 and 22 to 26 get empty headers but still receive fixed widths and
            // editor types, so the sub-items at those positions keep their slots and sizes.
            columnNotUsed13 = treeListView1.Columns[13];
            columnNotUsed13.ContentType = ColumnContentType.Text;
            columnNotUsed13.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed13.HeaderText = "";
            columnNotUsed13.Width = 40;
            columnNotUsed13.FixedWidth = true;

            columnNotUsed14 = treeListView1.Columns[14];
            columnNotUsed14.ContentType = ColumnContentType.Text;
            columnNotUsed14.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed14.HeaderText = "";
            columnNotUsed14.Width = 40;
            columnNotUsed14.FixedWidth = true;

            columnNotUsed15 = treeListView1.Columns[15];
            columnNotUsed15.ContentType = ColumnContentType.Combobox;
            columnNotUsed15.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnNotUsed15.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNotUsed15.HeaderText = "";
            columnNotUsed15.Width = 54;
            columnNotUsed15.FixedWidth = true;

            columnNotUsed16 = treeListView1.Columns[16];
            columnNotUsed16.ContentType = ColumnContentType.Combobox;
            columnNotUsed16.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnNotUsed16.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNotUsed16.HeaderText = "";
            columnNotUsed16.Width = 75;
            columnNotUsed16.FixedWidth = true;

            columnNotUsed17 = treeListView1.Columns[17];
            columnNotUsed17.ContentType = ColumnContentType.Text;
            columnNotUsed17.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed17.HeaderText = "";
            columnNotUsed17.Width = 40;
            columnNotUsed17.FixedWidth = true;

            columnNotUsed18 = treeListView1.Columns[18];
            columnNotUsed18.ContentType = ColumnContentType.Combobox;
            columnNotUsed18.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnNotUsed18.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNotUsed18.HeaderText = "";
            columnNotUsed18.Width = 45;
            columnNotUsed18.FixedWidth = true;

            columnNotUsed19 = treeListView1.Columns[19];
            columnNotUsed19.ContentType = ColumnContentType.Combobox;
            columnNotUsed19.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnNotUsed19.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNotUsed19.HeaderText = "";
            columnNotUsed19.Width = 80;
            columnNotUsed19.FixedWidth = true;

            columnNotUsed20 = treeListView1.Columns[20];
            columnNotUsed20.ContentType = ColumnContentType.Combobox;
            columnNotUsed20.ContentControlVisibility = ContentControlVisibility.NormalOrSelectedOrHovered;
            columnNotUsed20.FormatStyle.ContentAlign = HorizontalAlignment.Center;
            columnNotUsed20.HeaderText = "";
            columnNotUsed20.Width = 80;
            columnNotUsed20.FixedWidth = true;

            columnNotUsed22 = treeListView1.Columns[22];
            columnNotUsed22.ContentType = ColumnContentType.Text;
            columnNotUsed22.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed22.HeaderText = "";
            columnNotUsed22.Width = 40;
            columnNotUsed22.FixedWidth = true;

            columnNotUsed23 = treeListView1.Columns[23];
            columnNotUsed23.ContentType = ColumnContentType.Text;
            columnNotUsed23.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed23.HeaderText = "";
            columnNotUsed23.Width = 40;
            columnNotUsed23.FixedWidth = true;

            columnNotUsed24 = treeListView1.Columns[24];
            columnNotUsed24.ContentType = ColumnContentType.Text;
            columnNotUsed24.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed24.HeaderText = "";
            columnNotUsed24.Width = 40;
            columnNotUsed24.FixedWidth = true;

            columnNotUsed25 = treeListView1.Columns[25];
            columnNotUsed25.ContentType = ColumnContentType.Text;
            columnNotUsed25.ContentControlVisibility = ContentControlVisibility.Selected;
            columnNotUsed25.HeaderText = "";
            columnNotUsed25.Width = 40;
            columnNotUsed25.FixedWidth = true;

            columnNotUsed26 = treeListView1.Columns[26];
            columnNotUsed26.ContentType = (ColumnContentType)4;
            columnNotUsed26.ContentControlVisibility = ContentControlVisibility.Selected;
            // This column alone is left-aligned; all the other columns keep the centred content
            // from the loop or set it again explicitly.
            columnNotUsed26.FormatStyle.ContentAlign = HorizontalAlignment.Left;
            columnNotUsed26.HeaderText = "";
            columnNotUsed26.Width = 70;
            columnNotUsed26.FixedWidth = true;

            // Column 27 gets no block of its own, so it keeps only the settings applied in the
            // loop.
            InitColors();

            // The grid's own item style uses the same BackGroundColor as the columns, with a solid
            // fill.
            treelistviewNormalColorStyle = new ListItemColorStyle();
            treelistviewNormalColorStyle.BackColor = BackGroundColor;
            treelistviewNormalColorStyle.FillStyle = FillStyle.Solid;
            treeListView1.ColorStyle = treelistviewNormalColorStyle;

            UpdateColumnWidth();

            // No enable callback is attached at this point. DetermineControlsToEnable does nothing
            // until an owner assigns EnableControls.
            EnableControls = null;
        }


        /// <summary>
        /// Returns one TAtsc3SubframePars per top-level row, in grid order, so moving or sorting
        /// rows changes the order of the result. An empty grid gives an empty list, not null. Each
        /// row is cast to EvdariaSubframeNode, so a top-level node of another type throws
        /// InvalidCastException.
        /// </summary>
        public List<TAtsc3SubframePars> GetSubframeConfig()
        {
            int i;
            EvdariaSubframeNode treenode;
            List <TAtsc3SubframePars> l;

            l = new List<TAtsc3SubframePars>();
            i = 0;

            // The count check guards the do-while, which would otherwise read Nodes[0] on an empty
            // grid.
            if (treeListView1.Nodes.Count > 0)
            {
                do
                {
                    treenode = (EvdariaSubframeNode)treeListView1.Nodes[i];
                    l.Add(treenode.GetSubframeParams());

                    i += 1;
                } while (i < treeListView1.Nodes.Count);
            }

            return l;
        }

        /// <summary>
        /// Flattens the LMT PLP entries of all rows into one list: row 0's entries first, then row
        /// 1's, and so on. For example, rows giving 2 and 3 entries produce a list of 5. An empty
        /// grid gives an empty list.
        /// </summary>
        public List<TLmtPlp> GetSubframeLmtPars()
        {
            int i;
            EvdariaSubframeNode treenode;
            List<TLmtPlp> l;

            l = new List<TLmtPlp>();
            i = 0;

            if (treeListView1.Nodes.Count > 0)
            {
                do
                {
                    treenode = (EvdariaSubframeNode)treeListView1.Nodes[i];
                    l.AddRange(treenode.GetSubframeLmtPars());

                    i += 1;
                } while (i < treeListView1.Nodes.Count);
            }

            return l;
        }

        /// <summary>
        /// Replaces the whole grid with the given list. The count is checked before anything is
        /// removed, so a 257-entry list throws and leaves the existing rows untouched. A null list
        /// throws NullReferenceException at the Count read.
        /// </summary>
        public void SetSubframeConfig(List<TAtsc3SubframePars> Subframes)
        {
            int i;
            EvdariaSubframeNode node;

            if (Subframes.Count > MaxNumSubframes)
            {
                throw new ApplicationException("Config contains too many Subframes");
            }

            treeListView1.SuspendUpdate();

            if (treeListView1.Nodes.Count > 0)
            {
                do
                {
                    // Rows are taken from the front one at a time. Each row is detached from the
                    // grid first and only then disposed, so the grid never holds a disposed row.
                    TreeListViewNode row = treeListView1.Nodes[0];
                    treeListView1.Nodes.RemoveAt(0);
                    if (row != null)
                    {
                        row.Dispose();
                    }
                } while (treeListView1.Nodes.Count > 0);
            }

            i = 0;
            // The check keeps the do-while from reading Subframes[0] on an empty list. An empty
            // list leaves the grid empty.
            if (0 < Subframes.Count)
            {
                do
                {
                    // suspend is false because updates are already suspended above. Each row is
                    // appended (idx -1) and receives its parameters only after it is in the grid;
                    // ExpandAll then opens its child rows.
                    node = AddSubframe(-1, false);
                    node.SetSubframeParams(Subframes[i]);
                    node.ExpandAll();

                    i += 1;
                } while (i < Subframes.Count);
            }

            // Raised once for the whole reload, after all rows are built and while updates are
            // still suspended.
            raise_SubframeParamsChanged(this, EventArgs.Empty);

            // Restyles only the last row (-1 maps to Count - 1). AddSubframe already styled each
            // row as it was appended.
            UpdateColors(-1);
            treeListView1.ResumeUpdate();
        }


        /// <summary>
        /// Applies alternating styles from idx to the last row. Even indexes get the Even styles
        /// and their PlpsNode the style in treelistviewNormalColorStyleGray; odd indexes get the
        /// Odd styles and the other PLP style. A negative idx means the last row only. For example,
        /// with 5 rows, UpdateColors(2) restyles rows 2, 3 and 4, and UpdateColors(-1) restyles row
        /// 4 only.
        /// </summary>
        public void UpdateColors(int idx)
        {
            if (idx < 0)
            {
                // On an empty grid Count - 1 is -1, so idx becomes 0. The loop guard below then
                // rejects it and nothing is styled.
                idx = treeListView1.Nodes.Count - 1;
                if (idx >= 0)
                    idx = idx;
                else
                    idx = 0;
            }

            EvdariaSubframeNode node;
            ListItemColorStyle treelistviewNormalColorStyle;
            ListItemColorStyle treelistviewNormalColorStyleGray;
            // Both PLP styles are created fresh on each call. A single instance is shared by all
            // four states of every PLP row of the same parity.
            Color ctsNormalColor = Color.FromArgb(152, 204, 152);
            treelistviewNormalColorStyle = new ListItemColorStyle();
            treelistviewNormalColorStyle.BackColor = ctsNormalColor;
            treelistviewNormalColorStyle.FillStyle = FillStyle.Solid;

            Color ilsNormalColor = Color.FromArgb(168, 204, 204);
            treelistviewNormalColorStyleGray = new ListItemColorStyle();
            treelistviewNormalColorStyleGray.BackColor = ilsNormalColor;
            treelistviewNormalColorStyleGray.FillStyle = FillStyle.Solid;

            // An idx past the last row, as after removing the last row, skips the loop.
            if (idx < treeListView1.Nodes.Count)
            {
                do
                {
                    node = (EvdariaSubframeNode)treeListView1.Nodes[idx];
                    if ((idx % 2) == 0)
                    {
                        node.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle );
                        // Each subframe's PlpsNode is restyled together with it, so the PLP rows
                        // alternate along with their parents.
                        node.PlpsNode.SetColorStyles(treelistviewNormalColorStyleGray, treelistviewNormalColorStyleGray, treelistviewNormalColorStyleGray, treelistviewNormalColorStyleGray ); 
                    }
                    else
                    {
                        node.SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                        node.PlpsNode.SetColorStyles(treelistviewNormalColorStyle, treelistviewNormalColorStyle, treelistviewNormalColorStyle, treelistviewNormalColorStyle ); 
                    }
                    idx += 1;
                } while (idx < treeListView1.Nodes.Count);
            }
        }

        /// <summary>
        /// Creates an empty row and appends it when idx is negative, or inserts it at idx
        /// otherwise. It then restyles rows from that position down and subscribes to the row's
        /// changes. An idx equal to Count also lands at the end, through Insert. The limit check
        /// runs before any suspend, so throwing leaves the update state unchanged. Passing false
        /// for suspend lets callers that already suspended updates, such as SetSubframeConfig, skip
        /// the inner suspend/resume pair.
        /// </summary>
        public EvdariaSubframeNode AddSubframe(int idx, bool suspend)
        {
            if (treeListView1.Nodes.Count >= MaxNumSubframes)
            {
                throw new ApplicationException("Maximum number of Subframes reached");
            }

            if (suspend == true)
               treeListView1.SuspendUpdate();

            // The new row starts with its constructor defaults. Values arrive later through
            // SetSubframeParams or user edits.
            EvdariaSubframeNode node = new EvdariaSubframeNode();

            if (idx < 0)
            {
                treeListView1.Nodes.Add(node);
            }
            else
            {
                // Inserting at idx shifts every later row down by one, so every row from idx
                // onward changes parity and must be restyled.
                treeListView1.Nodes.Insert(idx, node);
            }

            // For an append idx is still -1, which UpdateColors maps to the new last row.
            UpdateColors(idx);
            // The handler is attached after the row is in the grid. It relays the row's changes as
            // this control's SubframeParamsChanged.
            node.SubframeParamsChanged += new EventHandler(OnSubframeParamChanged);
            if (suspend == true)
                treeListView1.ResumeUpdate();
            return node;
        }
        /// <summary>
        /// Convenience overload that suspends and resumes grid updates around the add.
        /// </summary>
        public EvdariaSubframeNode AddSubframe(int idx)
        {
            return AddSubframe(idx, true);
        }

        /// <summary>
        /// Removes the row and restyles the rows that moved up. It then selects the row's next
        /// sibling, or the previous one when it was last, or nothing when it was the only row.
        /// Dispose runs only after the selection has moved off the row. No event is raised here;
        /// the callers raise SubframeParamsChanged themselves.
        /// </summary>
        public void RemoveSubframe(EvdariaConfigNode Subframe)
        {
            TreeListViewNode node;

            // The neighbour is captured before removal, while NextNode and PrevNode still describe
            // the row's place in the grid.
            node = Subframe.NextNode;
            if (node == null)
                node = Subframe.PrevNode;
            treeListView1.SuspendUpdate();
            // Example: removing row 1 of 4 gives l = 1. The rows formerly at 2 and 3 move to 1 and
            // 2, and UpdateColors(1) restyles them.
            int l = treeListView1.Nodes.IndexOf(Subframe);
            treeListView1.Nodes.RemoveAt(l);
            UpdateColors(l);
            treeListView1.ResumeUpdate();

            treeListView1.SelectedNode = node;
            if (treeListView1.SelectedNode != null)
                treeListView1.SelectedNode.EnsureVisible();

            if (Subframe != null)
            {
                Subframe.Dispose();
            }
        }

        /// <summary>
        /// Rebuilt each time the menu opens. Insert items are offered only on a subframe row and
        /// add only elsewhere, and both only while below the row limit and a PLP ID is free for
        /// the new subframe's PLP. Clear is always offered, remove only on a subframe row.
        /// </summary>
        protected override void CreateContextMenu(ContextMenuStrip contextMenuStrip, EvdariaConfigNode node)
        {
            // Reset first, so a menu opened away from a subframe row does not keep a row from an
            // earlier menu.
            ContextMenuSubframeNode = null;

            contextMenuStrip.Items.Clear(); // Clear the context menu

            // Adding a subframe needs a free row slot and also a free PLP ID for the new
            // subframe's PLP, checked through the static EvdariaPlpNode.HasFreePlpId.
            bool bCanAdd = (treeListView1.Nodes.Count < MaxNumSubframes) && EvdariaPlpNode.HasFreePlpId();
            // This is an exact type test, so any other node type, including a subclass of
            // EvdariaSubframeNode, counts as elsewhere and gets Add subframe instead of the insert
            // items.
            if ((node != null) && (node.GetType() == typeof(EvdariaSubframeNode)) && bCanAdd)
            {
                // Both insert handlers act on ContextMenuSubframeNode, which is assigned further
                // down in this method for the same subframe-row condition.
                ToolStripMenuItem aboveMenuItem = new ToolStripMenuItem();
                aboveMenuItem.Text = "Insert subframe above";
                aboveMenuItem.Click += OnInsertSubframeAboveClick;
                contextMenuStrip.Items.Add(aboveMenuItem);

                ToolStripMenuItem belowMenuItem = new ToolStripMenuItem();
                belowMenuItem.Text = "Insert subframe below";
                belowMenuItem.Click += OnInsertSubframeBelowClick;
                contextMenuStrip.Items.Add(belowMenuItem);
            }
            else if (bCanAdd)
            {
                ToolStripMenuItem addMenuItem = new ToolStripMenuItem();
                addMenuItem.Text = "Add subframe";
                addMenuItem.Click += OnAddSubframeClick;
                contextMenuStrip.Items.Add(addMenuItem);
            }

            ToolStripMenuItem clearMenuItem = new ToolStripMenuItem();
            clearMenuItem.Text = "Remove all subframes";
            clearMenuItem.Click += OnClearSubframesClick;
            contextMenuStrip.Items.Add(clearMenuItem);

            // Remove is offered on a subframe row even at the row limit or when no PLP ID is free,
            // because this test does not include bCanAdd.
            if ((node != null) && (node.GetType() == typeof(EvdariaSubframeNode)))
            {
                ContextMenuSubframeNode = node;
                ToolStripMenuItem removeMenuItem = new ToolStripMenuItem();
                removeMenuItem.Text = "Remove subframe";
                removeMenuItem.Click += OnRemoveSubframeClick;
                contextMenuStrip.Items.Add(removeMenuItem);
            }
        }

        /// <summary>
        /// Returns false for every node and key; no key is handled by this control.
        /// </summary>
        protected override bool HandleKeyDown(EvdariaConfigNode node, Keys key)
        {
            return false;
        }

        /// <summary>
        /// Attached to each row in AddSubframe. It re-raises the event with this control as sender,
        /// so listeners see the grid rather than the row.
        /// </summary>
        void OnSubframeParamChanged(object sender, EventArgs e)
        {
            raise_SubframeParamsChanged(this, e);
        }

        /// <summary>
        /// Appends a row, opens its sub-item 0 (the FFT-Size column), expands the row, then
        /// notifies listeners.
        /// </summary>
        void OnAddSubframeClick(object sender, EventArgs e)
        {
            EvdariaConfigNode newNode = AddSubframe(-1);
            treeListView1.OpenSubItem( newNode.SubItems[0], false );
            newNode.ExpandAll();
            raise_SubframeParamsChanged(this, EventArgs.Empty);
        }

        void OnInsertSubframeAboveClick(object sender, EventArgs e)
        {
            EvdariaConfigNode newNode;
            int l;

            // Inserting at the clicked row's own index puts the new row above it and pushes the
            // clicked row down one. For example, a click on row 2 gives a new row at 2 and moves
            // the old one to 3.
            l = treeListView1.Nodes.IndexOf(ContextMenuSubframeNode);
            newNode = AddSubframe(l);
            treeListView1.OpenSubItem( newNode.SubItems[0],false );
            newNode.ExpandAll();
            raise_SubframeParamsChanged(this, EventArgs.Empty);
        }

        void OnInsertSubframeBelowClick(object sender, EventArgs e)
        {
            EvdariaConfigNode newNode;
            int l;

            l = treeListView1.Nodes.IndexOf(ContextMenuSubframeNode);

            // l + 1 places the new row directly below. For the last row this equals Count, which
            // AddSubframe passes to Insert and which therefore lands at the end.
            newNode = AddSubframe(l + 1);
            treeListView1.OpenSubItem( newNode.SubItems[0],false );
            newNode.ExpandAll();
            raise_SubframeParamsChanged(this, EventArgs.Empty);
        }

        void OnRemoveSubframeClick(object sender, EventArgs e)
        {
            RemoveSubframe(ContextMenuSubframeNode);
            // The event is raised here because RemoveSubframe raises none.
            raise_SubframeParamsChanged(this, EventArgs.Empty);
        }

        void OnClearSubframesClick(object sender, EventArgs e)
        {
            // Rows are cleared only on a Yes answer. The default button is the second one (No), so
            // pressing Enter keeps the rows.
            if (MessageBox.Show("Are you sure you want to remove all items?", "Confirm Remove",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                treeListView1.SuspendUpdate();
                if (treeListView1.Nodes.Count > 0)
                {
                    // Uses the same detach-then-dispose loop as SetSubframeConfig. No rows are
                    // added afterwards, and no restyling is needed because the grid ends empty.
                    do
                    {
                        TreeListViewNode row = treeListView1.Nodes[0];
                        treeListView1.Nodes.RemoveAt(0);
                        if (row != null)
                        {
                            row.Dispose();
                        }
                    } while (treeListView1.Nodes.Count > 0);
                }
                // Raised after any confirmed clear, even if the grid was already empty.
                raise_SubframeParamsChanged(this, EventArgs.Empty);
                treeListView1.ResumeUpdate();
            }
        }

        /// <summary>
        /// Inserts above the selected subframe row, or appends when nothing is selected or the
        /// selection is not a subframe row. At the row limit AddSubframe throws
        /// ApplicationException.
        /// </summary>
        public void AddItem()
        {
            InsertItem(treeListView1.SelectedNode as EvdariaConfigNode);
        }
        /// <summary>
        /// A selection that is not a subframe row is ignored, but the enable state is refreshed in
        /// every case.
        /// </summary>
        private void RemoveItem(EvdariaConfigNode node)
        {
            if ((node != null) && (node.GetType() == typeof(EvdariaSubframeNode)))
            {
                RemoveSubframe((EvdariaSubframeNode)node);
                raise_SubframeParamsChanged(this, EventArgs.Empty);
            }                
            DetermineControlsToEnable();
        }
        public void RemoveItem()
        {
            RemoveItem(treeListView1.SelectedNode as EvdariaConfigNode);
        }

        /// <summary>
        /// Swaps the row with the one above it. Row 0 and a node not found in the grid (index -1)
        /// do nothing.
        /// </summary>
        private void MoveUpItem(EvdariaConfigNode node)
        {
            int idx;

            idx = treeListView1.Nodes.IndexOf( node );

            if (idx >= 1)
            {
                treeListView1.SuspendUpdate();
                EvdariaConfigNode node1;
                EvdariaConfigNode node2;
                bool bIsItemChecked1;
                bool bIsItemChecked2;

                node1 = (EvdariaConfigNode)treeListView1.Nodes[idx];
                node2 = (EvdariaConfigNode)treeListView1.Nodes[idx - 1];
                // Each row's Checked state is saved before the remove/insert pair and reassigned
                // afterwards, so each row keeps its own checkbox state through the swap.
                bIsItemChecked1 = node1.Checked;
                bIsItemChecked2 = node2.Checked;

                // Styles are assigned for the index each row moves to: node1 moves to idx - 1 and
                // node2 to idx. For example, idx 2 is even, so node2 gets the Even styles and
                // node1 the Odd ones. Only the subframe rows are restyled here, not their
                // PlpsNode.
                if ((idx % 2) == 0)
                {
                    node2.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle);
                    node1.SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                }
                else
                {
                    node1.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle);
                    node2.SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                }

                
                // The higher index is removed first, so idx - 1 still points at the other row.
                // Reinserting at idx - 1 and then at idx puts node1 above node2.
                treeListView1.Nodes.RemoveAt(idx);
                treeListView1.Nodes.RemoveAt(idx - 1);
                treeListView1.Nodes.Insert(idx - 1, node1);
                treeListView1.Nodes.Insert(idx, node2);
                node1.Checked = bIsItemChecked1;
                node2.Checked = bIsItemChecked2;
                treeListView1.Focus();
                treeListView1.ResumeUpdate();

                // After updates resume, the selection is set back to the moved row and scrolled
                // into view.
                treeListView1.SelectedNode = node;
                if (treeListView1.SelectedNode != null)
                    treeListView1.SelectedNode.EnsureVisible();
            }
        }
        public void MoveUpItem()
        {
            MoveUpItem(treeListView1.SelectedNode as EvdariaConfigNode);
        }

        /// <summary>
        /// Swaps the row with the one below it. The last row and a node not found in the grid
        /// (index -1) do nothing.
        /// </summary>
        private void MoveDownItem(EvdariaConfigNode node)
        {
            int idx;

            idx = treeListView1.Nodes.IndexOf(node);

            if ((idx >= 0) && (idx < treeListView1.Nodes.Count - 1))
            {
                treeListView1.SuspendUpdate();
                EvdariaConfigNode node1;
                EvdariaConfigNode node2;
                bool bIsItemChecked1;
                bool bIsItemChecked2;

                // node1 moves up to idx and node2 down to idx + 1. The styles below follow the
                // parity of those new indexes; for example, idx 4 gives node1 the Even styles and
                // node2 the Odd ones.
                node1 = (EvdariaConfigNode)treeListView1.Nodes[idx + 1];
                node2 = (EvdariaConfigNode)treeListView1.Nodes[idx];
                bIsItemChecked1 = node1.Checked;
                bIsItemChecked2 = node2.Checked;

                if ((idx % 2) == 0)
                {
                    node1.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle);
                    node2.SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                }
                else
                {
                    node2.SetColorStyles(EvenNormalStyle, EvenHoverStyle, EvenSelectedStyle, EvenFocusedStyle);
                    node1.SetColorStyles(OddNormalStyle, OddHoverStyle, OddSelectedStyle, OddFocusedStyle);
                }

                // As in MoveUpItem, the higher index is removed first so the lower index stays
                // valid for the second removal.
                treeListView1.Nodes.RemoveAt(idx + 1);
                treeListView1.Nodes.RemoveAt(idx);
                treeListView1.Nodes.Insert(idx, node1);
                treeListView1.Nodes.Insert(idx + 1, node2);
                node1.Checked = bIsItemChecked1;
                node2.Checked = bIsItemChecked2;
                treeListView1.Focus();
                treeListView1.ResumeUpdate();

                treeListView1.SelectedNode = node;
                if (treeListView1.SelectedNode != null)
                    treeListView1.SelectedNode.EnsureVisible();
            }
        }
        public void MoveDownItem()
        {
            MoveDownItem(treeListView1.SelectedNode as EvdariaConfigNode);
        }
        /// <summary>
        /// Sorts all rows and then reselects the row that was selected beforehand. The selection
        /// affects only what is shown afterwards, not the sort.
        /// </summary>
        public void SortItems()
        {
            SortSubframes(treeListView1.SelectedNode as EvdariaConfigNode);
        }

        /// <summary>
        /// Passes five flags to EnableControls. The second is true only when a subframe row is
        /// selected, the third needs a previous sibling, and the fourth needs a next sibling. The
        /// first and last are always true.
        /// </summary>
        protected override void DetermineControlsToEnable()
        {
            EvdariaConfigNode node;

            bool bEnableMoveUp;
            bool bEnableMoveDown;
            bool bEnableControls;

            node = treeListView1.SelectedNode as EvdariaConfigNode;

            if ((node != null) && (node.GetType() == typeof(EvdariaSubframeNode)))
            {
                bEnableControls = true;
                bEnableMoveDown = node.NextNode == null ? false : true;
                bEnableMoveUp = node.PrevNode == null ? false : true;
            }
            else
            {
                bEnableMoveDown = false;
                bEnableMoveUp = false;
                bEnableControls = false;
            }
            if (EnableControls != null)
            {
                EnableControls(true, bEnableControls, bEnableMoveUp, bEnableMoveDown, true);
            }
        }

        /// <summary>
        /// For a subframe row, inserts the new row above it at that row's own index; otherwise
        /// appends. Both branches open the new row's sub-item 0 and raise SubframeParamsChanged, in
        /// opposite order.
        /// </summary>
        void InsertItem(EvdariaConfigNode node)
        {
            EvdariaConfigNode newSubframe;

            if ((node != null) && (node.GetType() == typeof(EvdariaSubframeNode)))
            {
                int pos;

                pos = treeListView1.Nodes.IndexOf(node);

                newSubframe = AddSubframe(pos );
                treeListView1.OpenSubItem(newSubframe.SubItems[0], false);
                raise_SubframeParamsChanged( this, EventArgs.Empty );
            }
            else
            {
                newSubframe = AddSubframe(-1);
                raise_SubframeParamsChanged(this, EventArgs.Empty);
                treeListView1.OpenSubItem(newSubframe.SubItems[0], false);
            }

            DetermineControlsToEnable();
        }

        /// <summary>
        /// In-place bubble sort using EvdariaConfigNode.CompareTo. Rows are swapped only when the
        /// earlier one compares strictly greater, so equal rows keep their relative order. For 3
        /// rows there are passes with end = 2, 1, 0. Each pass carries the largest remaining row to
        /// position end.
        /// </summary>
        void SortSubframes(EvdariaConfigNode node)
        {
            treeListView1.SuspendUpdate(); // Turn off redraw while sorting items

            int end;

            // Bubble Sort

            end = treeListView1.Nodes.Count - 1;

            // An empty grid gives end = -1 and skips the sort. A single row runs one pass with no
            // comparisons.
            if (end >= 0)
            {

                // Example with rows C, A, B, where CompareTo orders A before B before C. The pass
                // with end 2 compares (C,A) and swaps them to give A, C, B, then compares (C,B) to
                // give A, B, C. The pass with end 1 finds A before B and swaps nothing.
                do
                {
                    int idx;
                    idx = 1;
                    if (1 <= end)
                    {
                        do
                        {
                            EvdariaConfigNode node1;
                            EvdariaConfigNode node2;
                            bool bIsItemChecked1;
                            bool bIsItemChecked2;

                            node1 = ((EvdariaConfigNode)treeListView1.Nodes[idx]);
                            node2 = (EvdariaConfigNode)treeListView1.Nodes[idx - 1];
                            bIsItemChecked1 = node1.Checked;
                            bIsItemChecked2 = node2.Checked;
                            // node2 is the earlier row. A positive result means it belongs after
                            // node1, so the pair is exchanged with the same remove-higher-first
                            // pattern as MoveUpItem, keeping each row's Checked state.
                            if ( node2.CompareTo(node1) > 0 )
                            {
                                treeListView1.Nodes.RemoveAt(idx);
                                treeListView1.Nodes.RemoveAt(idx - 1);
                                treeListView1.Nodes.Insert(idx - 1, node1);
                                treeListView1.Nodes.Insert(idx, node2 );
                                node1.Checked = bIsItemChecked1;
                                node2.Checked = bIsItemChecked2;
                            }
                            idx += 1;
                        } while (idx <= end);
                    }

                    end -= 1;
                } while (end >= 0);
            }

            // Styles are recomputed for every row from index 0, because any row may have moved and
            // the swaps themselves do not restyle.
            UpdateColors(0);
            treeListView1.Focus();
            treeListView1.ResumeUpdate();

            // The node passed in, which is the prior selection when called from SortItems, is
            // selected again at its new position and scrolled into view.
            treeListView1.SelectedNode = node;
            if (treeListView1.SelectedNode != null)
                treeListView1.SelectedNode.EnsureVisible();
        }
    }
}
