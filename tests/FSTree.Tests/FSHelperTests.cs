/*
 * Checks FSHelper's two-step sizing of a folder. GetNodes returns one in-progress Directory node
 * per subfolder, followed by a single "Files" node that is already completed with the summed size
 * of the loose files. BeginCalculation then sizes the folders, raising NodeUpdated for each folder
 * and CalculationCompleted once at the end. Further cases cover a folder deleted before it is
 * sized, an empty folder, and the unit chosen by SizeText.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FSTree.Helpers;
using Xunit;

namespace FSTree.Tests
{
    public class FSHelperTests
    {
        [Fact]
        public void GetNodesListsFoldersInProgressThenOneCompletedFilesNode()
        {
            // The Files node's expected 1536 is f1 plus f2 (1000 + 536); the bytes inside a and b
            // do not count toward it.
            string root = TestFolder.Make(("a/x", 10), ("b/y", 20), ("f1", 1000), ("f2", 536));

            FSNode[] nodes = new FSHelper().GetNodes(root);

            Assert.Equal(3, nodes.Length);
            // Subfolder order is not fixed here, so the names are sorted before comparing, while
            // the Files node is expected last.
            Assert.Equal(new[] { "a", "b" }, nodes.Take(2).Select(n => n.Name).OrderBy(n => n));
            Assert.All(nodes.Take(2), n => Assert.Equal(FSNodeType.Directory, n.Type));
            Assert.All(nodes.Take(2), n => Assert.Equal(FSCalculationStatus.InProgress, n.Status));
            Assert.Equal(FSNodeType.FilesCollection, nodes[2].Type);
            Assert.Equal("Files", nodes[2].Name);
            Assert.Equal(1536, nodes[2].Size);
            Assert.Equal(FSCalculationStatus.Completed, nodes[2].Status);
        }

        [Fact]
        public void BeginCalculationReportsEachFolderWithItsRecursiveSizeThenCompletes()
        {
            // Folder a must report 100 + 23 = 123, and y lies two levels down, so this proves the
            // sizing is recursive; loose only feeds the Files node.
            string root = TestFolder.Make(("a/x", 100), ("a/deep/er/y", 23), ("b/z", 7), ("loose", 5));
            List<FSNode> updated = new List<FSNode>();
            int updatesAtCompletion = -1;
            ManualResetEvent done = new ManualResetEvent(false);
            FSHelper helper = new FSHelper();
            // Both handlers lock the list because the events may be raised on other threads than
            // the test's.
            helper.NodeUpdated += (s, e) => { lock (updated) updated.Add(e.Node); };
            helper.CalculationCompleted += (s, e) => { lock (updated) updatesAtCompletion = updated.Count; done.Set(); };

            helper.BeginCalculation(helper.GetNodes(root));

            Assert.True(done.WaitOne(10000));
            // The count is taken when completion fires, so 2 means both folders were reported
            // before CalculationCompleted and the Files node was never reported.
            Assert.Equal(2, updatesAtCompletion);
            Assert.Equal(123, updated.Single(n => n.Name == "a").Size);
            Assert.Equal(7, updated.Single(n => n.Name == "b").Size);
            Assert.All(updated, n => Assert.Equal(FSCalculationStatus.Completed, n.Status));
        }

        [Fact]
        public void FolderGoneBeforeItIsSizedReportsError()
        {
            string root = TestFolder.Make(("a/x", 1));
            FSHelper helper = new FSHelper();
            FSNode[] nodes = helper.GetNodes(root);
            // The folder is removed after GetNodes has listed it but before its size is
            // calculated.
            Directory.Delete(Path.Combine(root, "a"), true);
            ManualResetEvent done = new ManualResetEvent(false);
            helper.CalculationCompleted += (s, e) => done.Set();

            helper.BeginCalculation(nodes);

            Assert.True(done.WaitOne(10000));
            Assert.Equal(FSCalculationStatus.Error, nodes[0].Status);
        }

        [Fact]
        public void EmptyFolderGivesItsFilesNodeAndCompletesAtOnce()
        {
            FSHelper helper = new FSHelper();
            FSNode[] nodes = helper.GetNodes(TestFolder.Make());
            bool completed = false;
            helper.CalculationCompleted += (s, e) => completed = true;

            helper.BeginCalculation(nodes);

            // There is no wait here, so with no folders to size, completion must be raised before
            // BeginCalculation returns.
            Assert.True(completed);
            Assert.Equal(0, nodes.Single(n => n.Type == FSNodeType.FilesCollection).Size);
        }

        [Theory]
        [InlineData(1024L, "1024.00 B")]
        [InlineData(1536L, "1.50 KB")]
        [InlineData(1572864L, "1.50 MB")]
        [InlineData(1610612736L, "1.50 GB")]
        [InlineData(1649267441664L, "1536.00 GB")]
        public void SizeTextUsesTheLargestUnitUpToGB(long size, string text)
        {
            Assert.Equal(text, new FSNode { Size = size }.SizeText);
        }
    }
}
