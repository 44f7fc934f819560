/*
 * Lists the entries of one folder and works out their sizes in the background. GetNodes returns
 * one in-progress row per subdirectory, plus a single Files row whose size, the total of the
 * folder's own files, is known at once. BeginCalculation then queues one thread-pool work item per
 * directory row. Each item sums its tree, writes Size and Status into the same FSNode object the
 * caller holds, and raises NodeUpdated on that pool thread. A count of finished items, kept under
 * a lock on the helper, raises CalculationCompleted once every directory has reported.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace FSTree.Helpers
{
    public class FSHelper
    {
        #region FSHelper Fields
        /// <summary>
        /// Both counters are shared by the calling thread and the pool threads, and are read and
        /// written only under lock(this).
        /// </summary>
        private int _completedTaskCount;
        private int _taskCount;
        #endregion

        /// <summary>
        /// Only UnauthorizedAccessException is turned into a result. Any other failure in listing
        /// the folder, such as a missing path, reaches the caller.
        /// </summary>
        public FSNode[] GetNodes(string path)
        {
            try
            {
                return _GetNodes(path);
            }
            catch (UnauthorizedAccessException)
            {
                // A folder that cannot be read is listed as its files row alone, marked Error.
                return new FSNode[] { new FSNode() { Type = FSNodeType.FilesCollection, Name = "Files", Status = FSCalculationStatus.Error } };
            }
        }

        /// <summary>
        /// Returns as soon as the work items are queued; results come later through the events.
        /// Example: three directory rows and a Files row give a task count of 3 and three work
        /// items, and CalculationCompleted follows the third report.
        /// </summary>
        public void BeginCalculation(FSNode[] nodes)
        {
            lock (this)
            {
                _completedTaskCount = 0;
                _taskCount = nodes.Count(n => n.Type == FSNodeType.Directory);
                // With no subdirectories the task count is zero, so CalculationCompleted is raised
                // here straight away; checked before any work item is queued, so it can match only then.
                _CheckCompletedStatus();
            }
            foreach (FSNode node in nodes)
            {
                if (node.Type == FSNodeType.Directory)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(_BeginCalculatorThread), new FSCallContext(this, node));
                }
            }
        }

        #region FSHelper Events
        public event EventHandler<FSNodeUpdatedEventArgs> NodeUpdated;
        public event EventHandler CalculationCompleted;
        #endregion

        #region FSHelper Methods
        /// <summary>
        /// Directory rows come first, in the order GetDirectories returns them. The Files row is
        /// always last, even when the folder has no files, in which case its size is 0.
        /// </summary>
        private FSNode[] _GetNodes(string path)
        {
            List<FSNode> ret = new List<FSNode>();
            string[] subDirs = Directory.GetDirectories(path);
            foreach (string item in subDirs)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(item);
                ret.Add(new FSNode { Type = FSNodeType.Directory, Name = dirInfo.Name, Path = dirInfo.FullName, Status = FSCalculationStatus.InProgress });
            }
            string[] subFiles = Directory.GetFiles(path);
            long collectionSize = 0;
            foreach (string item in subFiles)
            {
                collectionSize += new FileInfo(item).Length;
            }
            ret.Add(new FSNode() { Type = FSNodeType.FilesCollection, Name = "Files", Size = collectionSize, Status = FSCalculationStatus.Completed });
            return ret.ToArray();
        }

        /// <summary>
        /// Runs on a pool thread. Any exception while summing marks the node Error and leaves its
        /// Size at 0. NodeUpdated is raised either way, because the completion count needs exactly
        /// one report from each work item.
        /// </summary>
        private static void _BeginCalculatorThread(object context)
        {
            FSCallContext ctx = context as FSCallContext;
            try
            {
                ctx.Node.Size = _GetDirectorySize(ctx.Node.Path);
                ctx.Node.Status = FSCalculationStatus.Completed;
            }
            catch (Exception)
            {
                ctx.Node.Status = FSCalculationStatus.Error;
            }
            ctx.Caller._RaiseNodeUpdated(ctx.Node);
        }

        private static long _GetDirectorySize(string path)
        {
            return _GetDirectorySize(path, 0);
        }

        /// <summary>
        /// Adds the lengths of the files directly in path, then recurses into each subdirectory, so
        /// the total covers the whole tree. One unreadable folder anywhere below throws and fails
        /// the whole sum rather than skipping that branch.
        /// </summary>
        private static long _GetDirectorySize(string path, int depth)
        {
            long ret = 0;
            string[] subFiles = Directory.GetFiles(path);
            foreach (string item in subFiles)
            {
                ret += new FileInfo(item).Length;
            }
            string[] subDirs = Directory.GetDirectories(path);
            foreach (string item in subDirs)
            {
                ret += _GetDirectorySize(item, depth + 1);
            }
            return ret;
        }

        /// <summary>
        /// Both callers hold the lock, so the comparison sees the two counters at one consistent
        /// point.
        /// </summary>
        private void _CheckCompletedStatus()
        {
            if (_completedTaskCount == _taskCount)
            {
                _RaiseCalculationCompleted();
            }
        }

        #region FSHelper Event Raisers
        private void _RaiseNodeUpdated(FSNode node)
        {
            if (this.NodeUpdated != null)
            {
                this.NodeUpdated(this, new FSNodeUpdatedEventArgs(node));
            }
            // Counted only after the NodeUpdated handlers return, so CalculationCompleted follows
            // the last node's update. Counted and checked under the lock, so only the last report
            // matches the total.
            lock (this)
            {
                _completedTaskCount++;
                _CheckCompletedStatus();
            }
        }

        /// <summary>
        /// Runs on whichever thread made the counts equal. That is the caller of BeginCalculation
        /// when there are no directories, otherwise the pool thread of the last report.
        /// </summary>
        private void _RaiseCalculationCompleted()
        {
            if (this.CalculationCompleted != null)
            {
                this.CalculationCompleted(this, new EventArgs());
            }
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Bundles the helper and the node into the single state object a WaitCallback accepts.
    /// </summary>
    public class FSCallContext
    {
        public readonly FSHelper Caller;
        public readonly FSNode Node;

        public FSCallContext(FSHelper caller, FSNode node)
        {
            this.Caller = caller;
            this.Node = node;
        }
    }
}
