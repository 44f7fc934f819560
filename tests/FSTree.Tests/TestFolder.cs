using System.IO;

namespace FSTree.Tests
{
    /// <summary>
    /// Makes a fresh folder under the temporary folder holding files of the given sizes.
    /// </summary>
    internal static class TestFolder
    {
        public static string Make(params (string Path, int Bytes)[] files)
        {
            string root = Path.Combine(Path.GetTempPath(), "fstree-" + Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            foreach (var file in files)
            {
                string path = Path.Combine(root, file.Path);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, new byte[file.Bytes]);
            }
            return root;
        }
    }
}
