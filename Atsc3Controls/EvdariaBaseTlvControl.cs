/*
 * Hosts one tree list view, docked to fill the control, whose nodes are configuration items, and
 * turns raw mouse, keyboard, check, selection and focus events into calls on the node under the
 * cursor and on virtual hooks that subclasses override. The constructor runs the designer setup
 * and then UserInit, which styles the tree and wires every handler. The mouse and key handlers
 * each find the column under the cursor by walking column widths in screen coordinates, and accept
 * a node only if it is the selected node and the cursor lies within its row. A click counter is
 * shared by mouse-down, checkbox and double-click handling so that a double click acts only after
 * two mouse-downs. Row color styles exist only after a subclass calls InitColors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Controls;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;

namespace Atsc3Controls
{
    /// <summary>
    /// Base for tree-based editors: subclasses add columns and nodes and override UserInit,
    /// HandleKeyDown, CreateContextMenu and DetermineControlsToEnable.
    /// </summary>
    public class EvdariaBaseTlvControl : UserControl
    {
        /// <summary>
        /// Protected so that subclasses fill it directly; every handler below assumes it holds at
        /// least one column.
        /// </summary>
        protected Atsc3Controls.MyTreeListView2 treeListView1;
        /// <summary>
        /// The shared context menu is emptied and disabled on every mouse-down and enabled and
        /// shown only after a right click that produced items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Owns the context menu and the two timers handed to the tree in UserInit, so disposing it
        /// disposes them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// May be null; the Leave handler checks for that before calling it.
        /// </summary>
        private EnableConfigItemControls m_EnableControls;
        /// <summary>
        /// The eight style fields stay null until InitColors or a property setter assigns them.
        /// </summary>
        private ListItemColorStyle m_oddNormalStyle;
        private ListItemColorStyle m_oddHoverStyle;
        private ListItemColorStyle m_oddSelectedStyle;
        private ListItemColorStyle m_oddFocusedStyle;
        private ListItemColorStyle m_evenNormalStyle;
        private ListItemColorStyle m_evenHoverStyle;
        private ListItemColorStyle m_evenSelectedStyle;
        private ListItemColorStyle m_evenFocusedStyle;
        /// <summary>
        /// Incremented on each mouse-down and reset by a checkbox toggle or a handled double click,
        /// so the double-click handler acts only after two mouse-downs with no toggle in between.
        /// </summary>
        private int m_NumClicks;
        
        public EvdariaBaseTlvControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Runs after InitializeComponent because it uses treeListView1 and components; being
            // virtual, a subclass override runs here, before that subclass's constructor body.
            UserInit();
        }
        
        /// <summary>
        /// Disposing the container also disposes the context menu and the timers registered with
        /// it.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The try/finally makes base.Dispose run even if disposing the components throws.
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeListView1 = new Atsc3Controls.MyTreeListView2();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeListView1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListView1
            // 
            this.treeListView1.BackgroundProcessStyle = new LidorSystems.IntegralUI.Style.BackgroundProcessStyle();
            this.treeListView1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeListView1.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.treeListView1.ContentPanel.Name = "";
            this.treeListView1.ContentPanel.Size = new System.Drawing.Size(830, 377);
            this.treeListView1.ContentPanel.TabIndex = 3;
            this.treeListView1.ContentPanel.TabStop = false;
            this.treeListView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListView1.Location = new System.Drawing.Point(0, 0);
            this.treeListView1.Name = "treeListView1";
            this.treeListView1.Size = new System.Drawing.Size(836, 383);
            this.treeListView1.TabIndex = 0;
            this.treeListView1.Text = "treeListView1";
            this.treeListView1.WatermarkImage = new LidorSystems.IntegralUI.Style.WatermarkImage();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // EvdariaBaseTlvControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListView1);
            this.Name = "EvdariaBaseTlvControl";
            this.Size = new System.Drawing.Size(836, 383);
            ((System.ComponentModel.ISupportInitialize)(this.treeListView1)).EndInit();
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Delegate taking five flags; losing focus calls it with all five false.
		/// </summary>
		public EnableConfigItemControls EnableControls
		{
			get
			{
				return this.m_EnableControls;
			}
			set
			{
				this.m_EnableControls = value;
			}
		}
		
		/// <summary>
		/// Fixed ARGB colors: pale yellow background, light cyan for even rows, light green for odd
		/// rows.
		/// </summary>
		protected static Color BackGroundColor { get { return Color.FromArgb(255, 255, 230); } }
        protected static Color EvenRowColor { get { return Color.FromArgb(210, 255, 255); } }
        protected static Color OddRowColor { get { return Color.FromArgb(190, 255, 190); } }
        
        /// <summary>
        /// Plain accessors; nothing in this class applies these styles to rows, so subclasses read
        /// them after InitColors.
        /// </summary>
        protected ListItemColorStyle OddNormalStyle
        {
            get
            {
                return m_oddNormalStyle;
            }
            set
            {
                m_oddNormalStyle = value;
            }
        }
        protected ListItemColorStyle OddHoverStyle
        {
            get
            {
                return m_oddHoverStyle;
            }
            set
            {
                m_oddHoverStyle = value;
            }
        }
        protected ListItemColorStyle OddSelectedStyle
        {
            get
            {
                return m_oddSelectedStyle;
            }
            set
            {
                m_oddSelectedStyle = value;
            }
        }
        protected ListItemColorStyle OddFocusedStyle
        {
            get
            {
                return m_oddFocusedStyle;
            }
            set
            {
                m_oddFocusedStyle = value;
            }
        }
        protected ListItemColorStyle EvenNormalStyle
        {
            get
            {
                return m_evenNormalStyle;
            }
            set
            {
                m_evenNormalStyle = value;
            }
        }
        protected ListItemColorStyle EvenHoverStyle
        {
            get
            {
                return m_evenHoverStyle;
            }
            set
            {
                m_evenHoverStyle = value;
            }
        }
        protected ListItemColorStyle EvenSelectedStyle
        {
            get
            {
                return m_evenSelectedStyle;
            }
            set
            {
                m_evenSelectedStyle = value;
            }
        }
        protected ListItemColorStyle EvenFocusedStyle
        {
            get
            {
                return m_evenFocusedStyle;
            }
            set
            {
                m_evenFocusedStyle = value;
            }
        }
        
        /// <summary>
        /// Overrides should call the base, since it turns on checkboxes, sets the images and wires
        /// every event handler; calling it twice would attach each handler twice.
        /// </summary>
        protected virtual void UserInit()
        {
            m_NumClicks = 0;
            
            this.treeListView1.CheckBoxes = true;
            this.treeListView1.VisualStyle = VisualStyle.XP;
            this.treeListView1.ShowLines = true;
            this.treeListView1.ShowPlusMinus = true;
            this.treeListView1.FormatStyle.LineStyle = LineStyle.Dots;
            this.treeListView1.Footer = false;
            
            // One image set supplies both the node image list and the 13x13 checkbox images.
            EvdariaImages myEvdariaImages = new EvdariaImages();
            this.treeListView1.ImageList = myEvdariaImages.EvdariaImageList;
            
            this.treeListView1.DragDropReorder = false;
            this.treeListView1.AllowDrag = false;
            this.treeListView1.AllowDrop = false;

            LidorSystems.IntegralUI.Controls.Style.CheckBoxButtonStyle checkBoxStyle = new LidorSystems.IntegralUI.Controls.Style.CheckBoxButtonStyle();
            // Image 1 is drawn for unchecked and image 0 for checked, at the 13x13 size set just
            // below.
            checkBoxStyle.UncheckedImage = myEvdariaImages.EvdariaImageList13x13.Images[1];
            checkBoxStyle.CheckedImage = myEvdariaImages.EvdariaImageList13x13.Images[0];
            checkBoxStyle.ButtonSize = new Size(13, 13);
            this.treeListView1.CheckBoxStyle = checkBoxStyle;
            
            // Mouse, key, double-click, check, resize, select and focus events all go to the
            // handlers in this class.
            this.treeListView1.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.treeListView1.MouseMove += new MouseEventHandler(this.OnMouseMove);
            this.treeListView1.KeyDown += new KeyEventHandler(this.OnKeyDown);
            
            this.treeListView1.DoubleClick += new EventHandler(this.OnDoubleClick);
            
            this.treeListView1.AfterCheck += new LidorSystems.IntegralUI.ObjectEventHandler(this.OnCheckBoxChanged);
            
            this.treeListView1.Resize += new EventHandler(this.OnResize);

            this.treeListView1.AfterSelect += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeListView1_AfterSelect);

            this.treeListView1.Leave += new EventHandler(this.treeListView1_Leave);
            this.treeListView1.Enter += new EventHandler(this.treeListView1_Enter);
            
            // The tree shows this menu; OnMouseDown decides each time whether it is enabled and
            // visible.
            treeListView1.ContextMenuStrip = contextMenuStrip1;
            
            // Both timers are created with components as their container, so they are disposed
            // along with the control.
            this.treeListView1.SetTimers(new Timer(components), new Timer(components));
            // Lets the tree route Return, Tab, Shift+Tab, the arrows and Space to
            // ProcessSpecialKey.
            this.treeListView1.SpecialCmdKey = this.ProcessSpecialKey;
        }
        
        /// <summary>
        /// Builds eight new style objects: the four odd styles share OddRowColor and the four even
        /// ones EvenRowColor, all solid, so hover, selected and focused rows look the same as
        /// normal rows. Each call replaces the previous objects.
        /// </summary>
        protected void InitColors()
        {
            OddNormalStyle = new ListItemColorStyle();
            OddNormalStyle.BackColor = OddRowColor;
            OddNormalStyle.FillStyle = FillStyle.Solid;

            OddHoverStyle = new ListItemColorStyle();
            OddHoverStyle.BackColor = OddRowColor;
            OddHoverStyle.FillStyle = FillStyle.Solid;

            OddSelectedStyle = new ListItemColorStyle();
            OddSelectedStyle.BackColor = OddRowColor;
            OddSelectedStyle.FillStyle = FillStyle.Solid;

            OddFocusedStyle = new ListItemColorStyle();
            OddFocusedStyle.BackColor = OddRowColor;
            OddFocusedStyle.FillStyle = FillStyle.Solid;

            EvenNormalStyle = new ListItemColorStyle();
            EvenNormalStyle.BackColor = EvenRowColor;
            EvenNormalStyle.FillStyle = FillStyle.Solid;

            EvenHoverStyle = new ListItemColorStyle();
            EvenHoverStyle.BackColor = EvenRowColor;
            EvenHoverStyle.FillStyle = FillStyle.Solid;

            EvenSelectedStyle = new ListItemColorStyle();
            EvenSelectedStyle.BackColor = EvenRowColor;
            EvenSelectedStyle.FillStyle = FillStyle.Solid;

            EvenFocusedStyle = new ListItemColorStyle();
            EvenFocusedStyle.BackColor = EvenRowColor;
            EvenFocusedStyle.FillStyle = FillStyle.Solid;
        }
        
        /// <summary>
        /// Recomputes the last column on every resize so that it fills the remaining width.
        /// </summary>
        private void OnResize(System.Object sender, System.EventArgs e)
        {
            this.UpdateColumnWidth();
        }
        
        /// <summary>
        /// Widens the last column to fill the tree. Example: tree 836 wide, columns 200, 150 and
        /// the last, no vertical scrollbar: 350 + 8 = 358, so the last column becomes 478. If the
        /// other columns already take the full width, it is set to 0. It needs at least one column,
        /// since lastIndex is -1 when there are none.
        /// </summary>
        public void UpdateColumnWidth()
        {
            int columnWidths = 0;
            int lastIndex = this.treeListView1.Columns.Count - 1;
            
            // The bound excludes the last column, whose width is being recalculated.
            for (int columnIndex = 0; columnIndex < this.treeListView1.Columns.Count - 1; columnIndex++)
            {
                columnWidths += this.treeListView1.Columns[columnIndex].Width;
            }
            
            // Fixed 8-pixel allowance added to the sum of the other columns.
            columnWidths += 8;

            // Scrollbar width is reserved only while the vertical scrollbar shows, so the last
            // column grows again when it disappears.
            if (this.treeListView1.IsVScrollVisible())
            {
                columnWidths += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
            }

            int width = this.treeListView1.Size.Width - columnWidths;
            
            if (width > 0)
            {
                this.treeListView1.Columns[lastIndex].Width = width;
            }
            else
            {
                this.treeListView1.Columns[lastIndex].Width = 0;
            }
        }
        
        /// <summary>
        /// Removes the top-level nodes one at a time from index 0, emptying each subtree first and
        /// then disposing the node. SuspendUpdate and ResumeUpdate enclose the whole loop so that
        /// the tree does not redraw after each removal; an empty tree only suspends and resumes.
        /// </summary>
        public virtual void Clear()
        {
            this.treeListView1.SuspendUpdate();
            
            if (this.treeListView1.Nodes.Count > 0)
            {
                while (this.treeListView1.Nodes.Count > 0)
                {
                    TreeListViewNode node = this.treeListView1.Nodes[0];

                    this.ClearNode(node);

                    // The node leaves the collection before it is disposed, so the tree never
                    // holds a disposed node.
                    this.treeListView1.Nodes.RemoveAt(0);

                    if (node != null) node.Dispose();
                }
            }
            
            this.treeListView1.ResumeUpdate();
        }
        
        /// <summary>
        /// Post-order removal: each child's own children are removed and disposed before the child
        /// itself, with recursion as deep as the tree.
        /// </summary>
        private void ClearNode(TreeListViewNode node)
        {
            // don't need to call suspendupdate since node isn't visible
            if (node.Nodes.Count > 0)
            {
                while (node.Nodes.Count > 0)
                {
                    TreeListViewNode childNode = node.Nodes[0];

                    this.ClearNode(childNode);

                    node.Nodes.RemoveAt(0);

                    if (childNode != null) childNode.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Resetting the click count keeps the mouse-downs that toggled a checkbox from counting
        /// toward a double click. Only EvdariaConfigNode items get the notification.
        /// </summary>
        protected void OnCheckBoxChanged(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
            m_NumClicks = 0;
            
            EvdariaConfigNode node = e.Object as EvdariaConfigNode;
            
            if (node != null)
            {
                node.OnCheckBoxChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Rebuilds the menu state, finds the column and the node under the cursor, lets the node
        /// react to a left click or fill the menu on a right click, then calls
        /// DetermineControlsToEnable.
        /// </summary>
        protected void OnMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // count number of clicks
            m_NumClicks++;
            
            // clear old commands
            contextMenuStrip1.Items.Clear();
            contextMenuStrip1.Enabled = false;

            // Determine if the Mouse Cursor is in the Column Area - Get Column
            int index = 0;
            // Screen x of the tree's left edge, shifted left by the horizontal scroll so that
            // column edges line up with what is drawn.
            int x_location = this.PointToScreen(this.treeListView1.Location).X - this.treeListView1.GetScrollPos().X; 
            // The event's coordinates are relative to the tree but are converted with this
            // control's origin; the two match because the tree is docked at (0, 0).
            Point mousePoint = this.PointToScreen(new Point(e.X, e.Y));
            int screen_x = mousePoint.X;
            
            // Example: tree left edge 100, no scroll, columns 200, 150, 300. A click at x 420 is
            // past 300, so the loop moves to edge 300 and index 1, and since 420 < 450 it stops:
            // column 1. A click left of 300 stays column 0. A click right of every column returns
            // early, so no menu is shown and DetermineControlsToEnable is skipped.
            if (screen_x >= this.treeListView1.Columns[0].Width + x_location)
            {
                do
                {
                    x_location += this.treeListView1.Columns[index].Width;
                    index += 1;
                    if (index >= this.treeListView1.Columns.Count)
                        return;
                }
                while (screen_x >= this.treeListView1.Columns[index].Width + x_location);
            }
            
            // Only the selected node is checked; a click on another row leaves configNode null.
            TreeListViewNode treeNode = this.treeListView1.SelectedNode;
            EvdariaConfigNode configNode = null;
            
            // Determine if the Mouse Cursor is in the Row area, get Node
            if (treeNode != null)
            {
                // Top of the selected row in screen coordinates, shifted up by the vertical
                // scroll.
                int y_location = this.PointToScreen(new Point(treeNode.Bounds.X, treeNode.Bounds.Y)).Y - this.treeListView1.GetScrollPos().Y;
                int screen_y = mousePoint.Y;
                
                if (y_location <= screen_y
                    && y_location + treeNode.Bounds.Height > screen_y)
                {
                    configNode = treeNode as EvdariaConfigNode;
                }
            }
            
            // Left click: close any open editor, let the node handle the column, then open the
            // editor for that column if the node has that many sub-items.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // close open dropdown
                this.treeListView1.CloseSubItem();
                
                if (configNode != null)
                {
                    configNode.LeftMouseClicked(index);

                    if (configNode.SubItems.Count > index)
                    {
                        this.treeListView1.OpenSubItem(configNode.SubItems[index], true);
                    }
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Create the context menu
                this.CreateContextMenu(contextMenuStrip1, configNode);
                
                if (configNode != null)
                {
                    // Runs after the class-level menu hook, so node items are added after any
                    // items the subclass added.
                    configNode.CreateContextMenu(contextMenuStrip1, index, null);
                }

                // A menu with no items stays hidden and disabled.
                if (contextMenuStrip1.Items.Count > 0)
                {
                    contextMenuStrip1.Enabled = true;
                    contextMenuStrip1.Visible = true;
                }
                else
                {
                    contextMenuStrip1.Enabled = false;
                    contextMenuStrip1.Visible = false;
                }
            }
            
            // Determine Controls to Enable.
            this.DetermineControlsToEnable();
        }
        
        /// <summary>
        /// Same column and row tests as OnMouseDown, but using the live cursor position
        /// (Control.MousePosition) instead of the event's coordinates.
        /// </summary>
        protected void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Determine if the Mouse Cursor is in the Column Area - Get Column
            int index = 0;
            int x_location = this.PointToScreen(this.treeListView1.Location).X - this.treeListView1.GetScrollPos().X;
            int screen_x = Control.MousePosition.X;
            
            if (screen_x >= this.treeListView1.Columns[0].Width + x_location)
            {
                do
                {
                    x_location += this.treeListView1.Columns[index].Width;
                    index += 1;
                    if (index >= this.treeListView1.Columns.Count)
                        return;
                }
                while (screen_x >= this.treeListView1.Columns[index].Width + x_location);
            }
            
            TreeListViewNode treeNode = this.treeListView1.SelectedNode;
            EvdariaConfigNode configNode = null;
            
            // Determine if the Mouse Cursor is in the Row area, get Node
            if (treeNode != null)
            {
                int y_location = this.PointToScreen(new Point(treeNode.Bounds.X, treeNode.Bounds.Y)).Y - this.treeListView1.GetScrollPos().Y;
                
                if (y_location <= Control.MousePosition.Y
                    && y_location + treeNode.Bounds.Height > Control.MousePosition.Y)
                {
                    configNode = treeNode as EvdariaConfigNode;
                }
            }
            
            if (configNode != null)
            {
                // The coordinates passed to the node are relative to the tree's top-left corner
                // and are not adjusted for scrolling.
                int x = screen_x - this.PointToScreen(this.treeListView1.Location).X;
                int y = Control.MousePosition.Y - this.PointToScreen(this.treeListView1.Location).Y;
                configNode.MouseMove(index, this, x, y);
            }
        }
        
        /// <summary>
        /// Acts only after two mouse-downs since the last reset, and resets the count before
        /// testing the cursor, so a double click outside the columns still uses up the count.
        /// </summary>
        protected void OnDoubleClick(System.Object sender, System.EventArgs e)
        {
            if (m_NumClicks >= 2)
            {
                m_NumClicks = 0;

                // Determine if the Mouse Cursor is in the Column Area - Get Column
                int index = 0;
                int x_location = this.PointToScreen(this.treeListView1.Location).X - this.treeListView1.GetScrollPos().X;
                int screen_x = Control.MousePosition.X;
                
                if (screen_x >= this.treeListView1.Columns[0].Width + x_location)
                {
                    do
                    {
                        x_location += this.treeListView1.Columns[index].Width;
                        index += 1;
                        if (index >= this.treeListView1.Columns.Count)
                            return;
                    }
                    while (screen_x >= this.treeListView1.Columns[index].Width + x_location);
                }
                
                TreeListViewNode treeNode = this.treeListView1.SelectedNode;
                EvdariaConfigNode configNode = null;

                // Determine if the Mouse Cursor is in the Row area, get Node
                if (treeNode != null)
                {
                    int y_location = this.PointToScreen(new Point(treeNode.Bounds.X, treeNode.Bounds.Y)).Y - this.treeListView1.GetScrollPos().Y;

                    if (y_location <= Control.MousePosition.Y
                        && y_location + treeNode.Bounds.Height > Control.MousePosition.Y)
                    {
                        configNode = treeNode as EvdariaConfigNode;
                    }
                }
                
                if (configNode != null)
                {
                    configNode.DoubleClicked(index);
                }
            }
        }

        /// <summary>
        /// Maps eight keys to the tree's own handlers and returns what they return. Shift+Tab is
        /// matched as the combined value; any other key or modifier combination, such as Ctrl+Up,
        /// returns false.
        /// </summary>
        public bool ProcessSpecialKey(System.Windows.Forms.Keys keyData)
        {
            bool functionReturnValue = false;
            if (keyData == System.Windows.Forms.Keys.Return)
                functionReturnValue = this.treeListView1.HandleKeyEnter();
            else if (keyData == System.Windows.Forms.Keys.Tab)
                functionReturnValue = this.treeListView1.HandleKeyTab();
            else if (keyData == (System.Windows.Forms.Keys.Tab | System.Windows.Forms.Keys.Shift))
                functionReturnValue = this.treeListView1.HandleKeyShiftTab();
            else if (keyData == System.Windows.Forms.Keys.Right)
                functionReturnValue = this.treeListView1.HandleKeyRight();
            else if (keyData == System.Windows.Forms.Keys.Left)
                functionReturnValue = this.treeListView1.HandleKeyLeft();
            else if (keyData == System.Windows.Forms.Keys.Up)
                functionReturnValue = this.treeListView1.HandleKeyUp();
            else if (keyData == System.Windows.Forms.Keys.Down)
                functionReturnValue = this.treeListView1.HandleKeyDown();
            else if (keyData == System.Windows.Forms.Keys.Space)
                functionReturnValue = this.treeListView1.HandleKeySpace();
            return functionReturnValue;
        }
        
        /// <summary>
        /// Passes the selected node and key to HandleKeyDown. When the cursor lies right of every
        /// column it returns first and the key is not passed on.
        /// </summary>
        protected void OnKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Determine if the Mouse Cursor is in the Column Area - Get Column
            int index = 0;
            int x_location = this.PointToScreen(this.treeListView1.Location).X - this.treeListView1.GetScrollPos().X;
            int screen_x = Control.MousePosition.X;
            
            if (screen_x >= this.treeListView1.Columns[0].Width + x_location)
            {
                do
                {
                    x_location += this.treeListView1.Columns[index].Width;
                    index += 1;
                    if (index >= this.treeListView1.Columns.Count)
                        return;
                    
                }
                while (screen_x >= this.treeListView1.Columns[index].Width + x_location);
            }
            
            // A selected node that is not a EvdariaConfigNode reaches HandleKeyDown as null, so
            // overrides must accept a null node.
            TreeListViewNode treeNode = this.treeListView1.SelectedNode as EvdariaConfigNode;
            
            // KeyCode drops modifiers, and the returned bool is not used here.
            this.HandleKeyDown(treeNode as EvdariaConfigNode, e.KeyCode);
        }
        
        /// <summary>
        /// The default handles nothing; overrides get null when the selected node is not an
        /// EvdariaConfigNode.
        /// </summary>
        protected virtual bool HandleKeyDown(EvdariaConfigNode node, System.Windows.Forms.Keys key)
        {
            return false;
		}
		
		/// <summary>
		/// Losing focus turns off all five controls through the delegate, if one is set.
		/// </summary>
		private void treeListView1_Leave(object sender, System.EventArgs e)
		{
			if (EnableControls != null)
			EnableControls(false, false, false, false, false);
		}
		
		/// <summary>
		/// Getting focus back lets the subclass decide again which controls to enable.
		/// </summary>
		private void treeListView1_Enter(object sender, System.EventArgs e)
		{
			this.DetermineControlsToEnable();
		}
		
        /// <summary>
        /// When an editor is open for a sub-item of a node other than the newly selected one,
        /// closes it, and refreshes the layout only if CloseSubItem returns true.
        /// </summary>
        private void treeListView1_AfterSelect(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
            TreeListViewSubItem item = this.treeListView1.GetCurrentSubItem();

            if (item != null && this.treeListView1.SelectedNode != item.Parent)
            {
                if (this.treeListView1.CloseSubItem())
                {
                    this.treeListView1.UpdateLayoutIfNeeded();
                }
            }
        }
        
        /// <summary>
        /// The default only empties the menu; OnMouseDown calls this before the node adds its own
        /// items.
        /// </summary>
        protected virtual void CreateContextMenu(System.Windows.Forms.ContextMenuStrip contextMenuStrip, EvdariaConfigNode node)
        {
            contextMenuStrip.Items.Clear();
        }
        
        /// <summary>
        /// Empty hook, called after each mouse-down that reaches the end of OnMouseDown and
        /// whenever the tree gets focus.
        /// </summary>
        protected virtual void DetermineControlsToEnable()
        {
        }
	}
}
