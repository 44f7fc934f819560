/*
 * Main window that shows the contents of one folder as a column of rows in flowMain; clicking a
 * directory row shows that folder instead. Each display builds a fresh FSHelper, adds one row per
 * node, then starts the size calculation. NodeUpdated and CalculationCompleted arrive from pool
 * threads and are marshalled to the UI thread. There the matching row is redrawn, and every size
 * bar is rescaled to the largest size so far.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using FSTree.Helpers;

namespace FSTree
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Largest Size among the current rows and the scale for every size bar. It is reset for
        /// each new folder and only raised after that.
        /// </summary>
        private long _largestSize = 0;
        /// <summary>
        /// Replaced on each navigation. Handlers attached to an earlier helper stay attached, so
        /// its reports can still arrive.
        /// </summary>
        private FSHelper _helper;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A directory row was clicked, so the view is rebuilt for that directory's path.
        /// </summary>
        private void FSTreeNodes_Selected(object sender, FSTreeNodeSelectedEventArgs e)
        {
            _UpdateTreeView(e.NodeData.Path);
        }

        /// <summary>
        /// Handles FSHelper.NodeUpdated, which arrives on a pool thread and is handed on to the UI
        /// thread, which owns the rows. The lock on flowMain serialises reports that arrive together.
        /// </summary>
        private void NodeUpdated(object sender, FSNodeUpdatedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Once the window is gone, its reports are dropped.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler<FSNodeUpdatedEventArgs>(this.NodeUpdated), sender, e);
                }
                return;
            }
            lock (flowMain)
            {
                // Rows are matched by full path, so a report whose path no current row has, such
                // as one from an earlier folder, changes nothing. Reassigning NodeData redraws the
                // row with the new status even though it is the same object.
                FSTreeNode treeNode = flowMain.Controls.OfType<FSTreeNode>().FirstOrDefault(n => n.NodeData.Path == e.Node.Path);
                if (treeNode != null)
                {
                    treeNode.NodeData = e.Node;
                    _UpdateSizeIndicator();
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Old rows are removed before the new helper lists the folder. _largestSize is reset after
        /// the rows are added but before BeginCalculation, because with no subdirectories
        /// BeginCalculation raises CalculationCompleted at once on this thread and rescales the
        /// bars straight away.
        /// </summary>
        private void _UpdateTreeView(string path)
        {
            flowMain.Controls.Clear();
            _helper = new FSHelper();
            _helper.NodeUpdated += new EventHandler<FSNodeUpdatedEventArgs>(this.NodeUpdated);
            _helper.CalculationCompleted += new EventHandler(this._CalculationCompleted);
            FSNode[] nodes = _helper.GetNodes(path);
            foreach (FSNode item in nodes)
            {
                FSTreeNode node = new FSTreeNode();
                node.NodeData = item;
                node.Selected += new EventHandler<FSTreeNodeSelectedEventArgs>(this.FSTreeNodes_Selected);
                flowMain.Controls.Add(node);
            }
            _largestSize = 0;
            _helper.BeginCalculation(nodes);
        }

        /// <summary>
        /// Works in two passes. First the largest Size over all rows is folded into _largestSize,
        /// then each row's bar gets that maximum and its own size. Example: rows of 100, 400 and 0
        /// bytes give a maximum of 400, and the 100-byte row's bar fills about a quarter of its
        /// track.
        /// </summary>
        private void _UpdateSizeIndicator()
        {
            foreach (Control item in flowMain.Controls)
            {
                FSTreeNode node = item as FSTreeNode;
                if (node != null)
                {
                    if (_largestSize < node.NodeData.Size)
                    {
                        _largestSize = node.NodeData.Size;
                    }
                }
            }
            foreach (Control item in flowMain.Controls)
            {
                FSTreeNode node = item as FSTreeNode;
                if (node != null)
                {
                    ((controls.SizeIndicator)node.Controls.Find("sizeIndicator", false)[0]).MaxValue = this._largestSize;
                    ((controls.SizeIndicator)node.Controls.Find("sizeIndicator", false)[0]).Value = node.NodeData.Size;
                }
            }
        }
        #endregion

        #region MainForm Event Handlers
        /// <summary>
        /// Rescales once more after the last report. It also covers a folder with no
        /// subdirectories, where no NodeUpdated ever arrives.
        /// </summary>
        private void _CalculationCompleted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Once the window is gone, its reports are dropped.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(this._CalculationCompleted), sender, e);
                }
                return;
            }
            this._UpdateSizeIndicator();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starts at the root of the file system that holds the user's documents folder ("/" here,
            // "C:\" on Windows); MyComputer has no path, so its root cannot be taken.
            this._UpdateTreeView(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
        }
        #endregion

        #region Main menu item Event Handlers
        /// <summary>
        /// Opens the About dialog modally, with this window as owner, creating a new dialog on each
        /// click.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            AboutForm frm = new AboutForm();
            frm.ShowDialog(this);
        }
        #endregion
    }
}
