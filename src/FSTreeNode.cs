/*
 * Draws one row of the folder view: a connector image, a folder or files icon, the name as a link,
 * the size text and a small size bar. Setting NodeData redraws the row from that node, picking the
 * icon, the size text and its colour from the node's type and status. Clicking a directory row
 * raises Selected with its node. The context menu, kept only on directory rows, starts an external
 * program with the folder path. The size bar is not set here; the form looks it up by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FSTree.Helpers;
using System.IO;
using System.Diagnostics;

namespace FSTree
{
    public class FSTreeNodeSelectedEventArgs : EventArgs
    {
        public readonly FSNode NodeData;

        public FSTreeNodeSelectedEventArgs(FSNode nodeData)
        {
            this.NodeData = nodeData;
        }
    }

    public class FSTreeNode : UserControl
    {
        /// <summary>
        /// Set only through NodeData, so every change redraws the row. _UpdateControl and the click
        /// handlers dereference it, so NodeData must be set before they run.
        /// </summary>
        private FSNode _nodeData;

        private IContainer components;
        private Panel pnlNode;
        private LinkLabel lblName;
        private PictureBox pictTreeConnector;
        private Label lblSize;
        private PictureBox pictIcon;
        private ContextMenu contextMenu;
        private MenuItem menuItem1;
        /// <summary>
        /// Must stay a direct child of this control named sizeIndicator. The form finds it with a
        /// non-recursive Controls.Find by that name and casts the first match.
        /// </summary>
        private controls.SizeIndicator sizeIndicator;

        public FSTreeNode()
        {
            InitializeComponent();
        }

        #region FSTreeNode Properties
        public FSNode NodeData
        {
            get { return _nodeData; }
            set
            {
                _nodeData = value;
                _UpdateControl();
            }
        }
        #endregion

        #region FSTreeNode Events
        public event EventHandler<FSTreeNodeSelectedEventArgs> Selected;
        private void _RaiseSelected(FSNode nodeData)
        {
            if (this.Selected != null)
            {
                this.Selected(this, new FSTreeNodeSelectedEventArgs(nodeData));
            }
        }
        #endregion

        #region FSTreeNode Methods
        /// <summary>
        /// Only directory rows get the context menu, so Open Folder is never offered on the files
        /// row. Status picks the size text: InProgress shows an ellipsis in blue, Error shows Error
        /// in red, and Completed or any other value shows SizeText in black. Update repaints the
        /// row at once instead of waiting for the next paint.
        /// </summary>
        private void _UpdateControl()
        {
            this.pictIcon.Image = (_nodeData.Type == FSNodeType.Directory ? Properties.Resources.folder_icon : Properties.Resources.files_icon);
            this.pictIcon.ContextMenu = (_nodeData.Type == FSNodeType.Directory ? contextMenu : null);
            this.lblName.ContextMenu = (_nodeData.Type == FSNodeType.Directory ? contextMenu : null);
            this.lblName.Text = _nodeData.Name;
            this.lblSize.Text = _nodeData.SizeText;
            switch (_nodeData.Status)
            {
                case FSCalculationStatus.InProgress:
                    this.lblSize.Text = "...";
                    this.lblSize.ForeColor = Color.Blue;
                    break;
                case FSCalculationStatus.Error:
                    this.lblSize.Text = "Error";
                    this.lblSize.ForeColor = Color.Red;
                    break;
                case FSCalculationStatus.Completed:
                default:
                    this.lblSize.Text = _nodeData.SizeText;
                    this.lblSize.ForeColor = Color.Black;
                    break;
            }
            this.Update();
        }
        #endregion

        #region FSTreeNode Event Handlers
        /// <summary>
        /// Wired to both the control and the name link. The files row raises nothing, so only
        /// directories can be opened.
        /// </summary>
        private void FSTreeNode_Click(object sender, EventArgs e)
        {
            if (this.NodeData.Type == FSNodeType.Directory)
            {
                this._RaiseSelected(this.NodeData);
            }
        }
        #endregion

        #region Context menu item Event Handlers
        /// <summary>
        /// Only directories start the program, and any exception from starting it is ignored, so a
        /// failed start shows nothing.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (this.NodeData.Type == FSNodeType.Directory)
            {
                try
                {
                    Process.Start("fexplore.exe", this.NodeData.Path);
                }
                catch
                {
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FSTreeNode));
            this.pnlNode = new Panel();
            this.lblSize = new Label();
            this.lblName = new LinkLabel();
            this.contextMenu = new ContextMenu();
            this.menuItem1 = new MenuItem();
            this.pictIcon = new PictureBox();
            this.pictTreeConnector = new PictureBox();
            this.sizeIndicator = new controls.SizeIndicator();
            this.pnlNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNode
            // 
            this.pnlNode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlNode.Controls.Add(this.lblSize);
            this.pnlNode.Controls.Add(this.lblName);
            this.pnlNode.Controls.Add(this.pictIcon);
            this.pnlNode.Controls.Add(this.pictTreeConnector);
            this.pnlNode.Location = new Point(1, 1);
            this.pnlNode.Name = "pnlNode";
            this.pnlNode.Size = new Size(186, 18);
            // 
            // lblSize
            // 
            this.lblSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblSize.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblSize.Location = new Point(117, 0);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new Size(69, 18);
            this.lblSize.Text = "0 B";
            this.lblSize.TextAlign = ContentAlignment.TopRight;
            // 
            // lblName
            // 
            this.lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblName.ContextMenu = this.contextMenu;
            this.lblName.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblName.ForeColor = Color.Black;
            this.lblName.Location = new Point(34, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(127, 18);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Directory";
            this.lblName.Click += new EventHandler(this.FSTreeNode_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Open Folder";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // pictIcon
            // 
            this.pictIcon.ContextMenu = this.contextMenu;
            this.pictIcon.Dock = DockStyle.Left;
            this.pictIcon.Image = (Image)resources.GetObject("pictIcon.Image");
            this.pictIcon.Location = new Point(18, 0);
            this.pictIcon.Name = "pictIcon";
            this.pictIcon.Size = new Size(16, 18);
            this.pictIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // pictTreeConnector
            // 
            this.pictTreeConnector.Dock = DockStyle.Left;
            this.pictTreeConnector.Image = (Image)resources.GetObject("pictTreeConnector.Image");
            this.pictTreeConnector.Location = new Point(0, 0);
            this.pictTreeConnector.Name = "pictTreeConnector";
            this.pictTreeConnector.Size = new Size(18, 18);
            this.pictTreeConnector.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // sizeIndicator
            // 
            this.sizeIndicator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sizeIndicator.Location = new Point(190, 4);
            this.sizeIndicator.Name = "sizeIndicator";
            this.sizeIndicator.Size = new Size(32, 12);
            // 
            // FSTreeNode
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.sizeIndicator);
            this.Controls.Add(this.pnlNode);
            this.Name = "FSTreeNode";
            this.Size = new Size(225, 20);
            this.Click += new EventHandler(this.FSTreeNode_Click);
            this.pnlNode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
