/*
 * Exercises the subframe grid through its tree-list the way the main window and a user would:
 * setting and reading back subframe lists, adding, moving and removing rows, editing cells through
 * their editors, reading the right-click menu and typing PLP IDs. The Grid subclass exposes the
 * protected tree-list and the building of the context menu. Each test starts from a cleared PLP-ID
 * pool because the IDs are held process-wide, and Dispose clears and disposes the grid. Rows
 * follow the tree: Nodes[i] is a subframe, its Nodes[0] groups its PLPs, and that group's Nodes[j]
 * is PLP j.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Controls;
using LidorSystems.IntegralUI.Lists;
using Xunit;

namespace Atsc3Xpress.Tests
{
    // The subframe grid as the main window holds it, with its tree-list reachable.
    class Grid : SubframeParams
    {
        public MyTreeListView2 Tree { get { return treeListView1; } }

        // Opens a cell as a click does and returns its editor.
        public T Open<T>(TreeListViewNode node, int column) where T : Control
        {
            // Selects the node before opening the cell, matching the order of a click. The editor
            // is then the cell's Control, cast to the type the caller names, so a wrong type
            // throws.
            Tree.SelectedNode = node;
            Tree.OpenSubItem(node.SubItems[column], true);
            return (T)node.SubItems[column].Control;
        }

        // The entries of the context menu a right-click on the node opens.
        public string[] Menu(EvdariaConfigNode node)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            // The grid adds its own entries first and the node adds its entries after, so the
            // returned texts come in that order; only the texts are compared, not whether an entry
            // is enabled.
            CreateContextMenu(menu, node);
            node.CreateContextMenu(menu, 1, null);
            return menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }
    }

    public class GridTests : IDisposable
    {
        readonly Grid m_Grid = new Grid();

        public GridTests()
        {
            // Resets the PLP-ID pool so that IDs held by an earlier test's rows cannot block the
            // IDs used here.
            EvdariaPlpNode.ClearPlpAdmin();
        }

        public void Dispose()
        {
            m_Grid.Clear();
            m_Grid.Dispose();
        }

        static List<TAtsc3SubframePars> TwoSubframes()
        {
            TAtsc3SubframePars sf1 = new TAtsc3SubframePars();
            sf1.m_FftSize = tFftSize.Mode8K;
            sf1.m_Plps[0].m_Modulation = tPlpModulation.QAM256;
            TAtsc3SubframePars sf2 = new TAtsc3SubframePars();
            sf2.m_NumOfdmSymbols = 100;
            sf2.m_Plps[0].m_Id = 1;
            TPlpInIp ip = new TPlpInIp();
            ip.m_IpDests.Add(new TIpAddress(new byte[] { 239, 0, 0, 7 }, 7000));
            ip.m_IpDests.Add(new TIpAddress(new byte[] { 224, 0, 23, 60 }, 4937));
            sf2.m_Plps.Add(new TAtsc3PlpPars(2) { PlpSource = ip });
            return new List<TAtsc3SubframePars> { sf1, sf2 };
        }

        static ComboBox Inner(EvdariaComboBox combo)
        {
            // The wrapper holds exactly one inner ComboBox; Single throws if there are more or
            // none, so the test fails instead of setting the wrong control.
            return combo.Controls.OfType<ComboBox>().Single();
        }

        [Fact]
        public void SubframesSetAreTheSubframesRead()
        {
            List<TAtsc3SubframePars> set = TwoSubframes();
            m_Grid.SetSubframeConfig(set);

            List<TAtsc3SubframePars> read = m_Grid.GetSubframeConfig();
            Assert.Equal(2, read.Count);
            Assert.True(read[0].Equals(set[0]));
            Assert.True(read[1].Equals(set[1]));

            List<TLmtPlp> lmt = m_Grid.GetSubframeLmtPars();
            Assert.Equal(new[] { 0, 1, 2 }, lmt.Select(p => p.m_PlpId));
            Assert.Single(lmt[2].m_Multicasts);
            Assert.True(lmt[2].m_Multicasts[0].m_IpDst.Equals(new TIpAddress(new byte[] { 239, 0, 0, 7 }, 7000)));
        }

        [Fact]
        public void AddAndRemoveSubframesReportTheChange()
        {
            m_Grid.SetSubframeConfig(TwoSubframes());
            int changes = 0;
            m_Grid.SubframeParamsChanged += (s, e) => changes++;

            // Subscribing after the set means the count starts here: it is 1 after AddItem, still
            // 1 after the refused move below, and 2 after RemoveItem.
            m_Grid.AddItem();
            Assert.Equal(3, m_Grid.GetSubframeConfig().Count);
            Assert.Equal(1, changes);

            // Move down with a PLP row selected moves nothing.
            m_Grid.Tree.SelectedNode = m_Grid.Tree.Nodes[0].Nodes[0].Nodes[0];
            m_Grid.MoveDownItem();
            Assert.Equal(tFftSize.Mode8K, m_Grid.GetSubframeConfig()[0].m_FftSize);

            // With the first subframe row selected, RemoveItem drops that subframe, so the former
            // second one (100 symbols) is now first.
            m_Grid.Tree.SelectedNode = m_Grid.Tree.Nodes[0];
            m_Grid.RemoveItem();
            List<TAtsc3SubframePars> left = m_Grid.GetSubframeConfig();
            Assert.Equal(2, changes);
            Assert.Equal(2, left.Count);
            Assert.Equal(100, left[0].m_NumOfdmSymbols);
        }

        [Fact]
        public void EditedCellsReachTheSettings()
        {
            m_Grid.SetSubframeConfig(TwoSubframes());
            TreeListViewNode subframe = m_Grid.Tree.Nodes[1];
            TreeListViewNode plp = subframe.Nodes[0].Nodes[1];

            // Modulation of the second PLP, through its drop-down.
            Inner(m_Grid.Open<EvdariaComboBox>(plp, 1)).SelectedIndex = 5;
            // MIMO mode of the subframe: mixed makes the PLP's MIMO column apply.
            Inner(m_Grid.Open<EvdariaComboBox>(subframe, 21)).SelectedIndex = 1;
            ((EvdariaConfigNode)plp).Toggle(22);
            // Number of symbols, typed and taken with the closing of the cell.
            m_Grid.Open<EvdariaNumUpDown>(subframe, 7).Controls.OfType<TextBox>().Single().Text = "123";
            // The three editors were opened in turn; this closes the last open cell, so the typed
            // 123 is taken before the settings are read back.
            m_Grid.Tree.CloseSubItem();

            // Drop-down index 5 reads back as QAM4K, and MIMO index 1 reads back as MIXED, shown
            // as "Mixed". Toggling column 22 set the PLP's MIMO flag once the subframe was mixed.
            TAtsc3SubframePars read = m_Grid.GetSubframeConfig()[1];
            Assert.Equal(tPlpModulation.QAM4K, read.m_Plps[1].m_Modulation);
            Assert.Equal(tMimoMode.MIXED, read.m_MimoMode);
            Assert.True(read.m_Plps[1].m_PlpMimo);
            Assert.Equal(123, read.m_NumOfdmSymbols);
            Assert.Equal("Mixed", subframe.SubItems[21].Text);
        }

        [Fact]
        public void NoPlpOrSubframeIsOfferedOnceAllPlpIdsAreHeld()
        {
            List<TAtsc3SubframePars> set = TwoSubframes();
            m_Grid.SetSubframeConfig(set);
            // While IDs are still free, the second PLP of subframe 2 offers inserting a PLP below
            // it.
            Assert.Contains("Insert PLP below", m_Grid.Menu((EvdariaConfigNode)m_Grid.Tree.Nodes[1].Nodes[0].Nodes[1]));

            // 64 PLPs over the two subframes hold every PLP ID.
            for (int id = 3; id < 64; id++)
                set[id % 2].m_Plps.Add(new TAtsc3PlpPars(id));
            // The three PLPs already held IDs 0 to 2. IDs 3 to 63 add 61 more, 64 in all: odd IDs
            // go to subframe 2 and even ones to subframe 1, so ID 3 goes to set[1] and ID 4 to
            // set[0]. Setting the list again rebuilds the grid from it.
            m_Grid.SetSubframeConfig(set);
            string[] menu = m_Grid.Menu((EvdariaConfigNode)m_Grid.Tree.Nodes[1].Nodes[0].Nodes[1]);
            // With no ID left, neither a new PLP nor a new subframe is offered, while removing a
            // PLP stays available.
            Assert.DoesNotContain("Insert PLP below", menu);
            Assert.DoesNotContain("Add subframe", menu);
            Assert.Contains("Remove PLP", menu);
        }

        [Fact]
        public void APlpIdInUseIsRefused()
        {
            m_Grid.SetSubframeConfig(TwoSubframes());
            TreeListViewNode plp = m_Grid.Tree.Nodes[1].Nodes[0].Nodes[1];

            TextBox id = m_Grid.Open<TextBox>(plp, 0);
            // ID 0 is held by subframe 1's PLP, so the edit is refused: the model keeps 2 and the
            // cell text goes back to "2".
            id.Text = "0";
            m_Grid.Tree.CloseSubItem();
            Assert.Equal(2, m_Grid.GetSubframeConfig()[1].m_Plps[1].m_Id);
            Assert.Equal("2", plp.SubItems[0].Text);

            id = m_Grid.Open<TextBox>(plp, 0);
            // ID 9 is free, so the same edit path accepts it.
            id.Text = "9";
            m_Grid.Tree.CloseSubItem();
            Assert.Equal(9, m_Grid.GetSubframeConfig()[1].m_Plps[1].m_Id);
        }
    }
}
