/*
 * Checks that the channel-model grid gives back the parameters it was given, and that a value
 * typed into a path cell reaches both the returned parameters and the change event. A subclass
 * exposes the protected tree-list, so the test can select a node, open a cell editor, type into it
 * and close it as a user would. The change count must stay at zero for the programmatic set and
 * rise by one for the edit.
 */
using System.Linq;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Controls;
using LidorSystems.IntegralUI.Lists;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class ChModControlTests
    {
        class ChModGrid : ChModControl
        {
            public MyTreeListView2 Tree { get { return treeListView1; } }
        }

        /// <summary>
        /// Builds the second path with delay, phase, speed and constant-Doppler type all set, so a
        /// path edit has non-default values around it. Each call builds a new instance, so two
        /// calls give two separate but equal sets.
        /// </summary>
        static TChanModParams TwoPaths()
        {
            TChanModParams pars = new TChanModParams();
            pars.Enabled = true;
            pars.SnrDbEnabled = true;
            pars.SnrDb = 18.5;
            pars.XpdEnabled = true;
            pars.XpdMatrix[1] = new TPolar(0.1, 30);
            pars.XpdMatrix[2] = new TPolar(0.2, -45);
            pars.PathsEnabled = true;
            pars.TxmitPaths.Add(new TChModPathParams { AttenDb = 0, DelayUs = 0 });
            TChModPathParams second = new TChModPathParams { AttenDb = 6, DelayUs = 1.25, PhaseDeg = 90, SpeedKmph = 120 };
            second.Type = tCmType.CONSTANT_DOPPLER;
            pars.TxmitPaths.Add(second);
            return pars;
        }

        [Fact]
        public void TheModelSetIsTheModelReadAndAPathEditReachesIt()
        {
            using (ChModGrid grid = new ChModGrid())
            {
                int changes = 0;
                grid.ChanModParamsChanged += (s, e) => changes++;
                grid.EnableMimoChanMod(true);
                grid.SetChanModSettings(1, TwoPaths());

                // The comparison is against a second, separately built set, so equality is checked
                // on content rather than on the same object.
                Assert.True(grid.GetChanModSettings().Equals(TwoPaths()));
                Assert.True(grid.IsXpdEnabled());
                Assert.Equal(0, changes);

                // Delay of the second path, typed into its cell.
                TreeListViewNode path = grid.Tree.Nodes[0].Nodes[2].Nodes[1];
                grid.Tree.SelectedNode = path;
                // Column 7 of a path row holds the delay. The editor's inner text box takes "2.5",
                // and the value is read only after CloseSubItem ends the edit. After that the
                // model, the event count and the cell text all show 2.5.
                grid.Tree.OpenSubItem(path.SubItems[7], true);
                path.SubItems[7].Control.Controls.OfType<TextBox>().Single().Text = "2.5";
                grid.Tree.CloseSubItem();

                TChanModParams read = grid.GetChanModSettings();
                Assert.Equal(2.5, ((TChModPathParams)read.TxmitPaths[1]).DelayUs);
                Assert.Equal(1, changes);
                Assert.Equal("2.5", path.SubItems[7].Text);
            }
        }
    }
}
