/*
 * Carries the node whose size calculation finished or failed, for FSHelper.NodeUpdated.
 */
using System;

namespace FSTree.Helpers
{
    public class FSNodeUpdatedEventArgs : EventArgs
    {
        public FSNode Node { get; private set; }

        public FSNodeUpdatedEventArgs(FSNode node)
        {
            this.Node = node;
        }
    }
}
