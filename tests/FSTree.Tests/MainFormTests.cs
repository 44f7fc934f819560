/*
 * Drives MainForm and its row controls the way a user would. The List helper builds a form,
 * creates its handle, and calls the private _UpdateTreeView by reflection. Rows and Row read the
 * FSTreeNode controls out of flowMain, Tap raises the protected OnClick, and WaitFor pumps
 * messages until work that finishes on other threads shows up. The tests cover the startup
 * listing, row order and totals, walking into folders, bar scaling and which thread touches the
 * bars, launching fexplore.exe, and the modal About form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FSTree.controls;
using Xunit;

namespace FSTree.Tests
{
    /// <summary>
    /// Drives the forms as the program joins them; they need a display (xvfb-run -a).
    /// </summary>
    public class MainFormTests
    {
        private static MainForm List(string path)
        {
            MainForm form = new MainForm();
            // With its handle made, the form belongs to this thread, as the shown form does to the UI thread.
            _ = form.Handle;
            // _UpdateTreeView takes the folder to list, so a test can list its own temporary
            // folder instead of the root that Load lists.
            typeof(MainForm).GetMethod("_UpdateTreeView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { path });
            return form;
        }

        private static FSTreeNode[] Rows(MainForm form)
        {
            // Only FSTreeNode children count as rows, taken in the panel's control order.
            return form.Controls["flowMain"].Controls.OfType<FSTreeNode>().ToArray();
        }

        private static FSTreeNode Row(MainForm form, string name)
        {
            return Rows(form).Single(r => r.NodeData.Name == name);
        }

        private static void Tap(Control control)
        {
            // OnClick is protected, so reflection calls it to raise the control's Click handlers
            // as a tap would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static int BarWidth(Control owner, string panel = "panelStatus")
        {
            // The search goes through all descendants and takes the first control with that name.
            return owner.Controls.Find(panel, true)[0].Width;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // The loop polls up to 200 times at 50 ms, about ten seconds; DoEvents lets calls
            // marshalled onto this thread run between checks.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more after the loop, so the result reflects the final
            // state even when the loop ran out.
            return condition();
        }

        [Fact]
        public void StartingListsTheRootOfTheUsersFileSystem()
        {
            string root = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            MainForm form = new MainForm();

            // Showing the form raises Load, which lists the root taken above.
            form.Show();

            // This expects the folders in the order Directory.GetDirectories returns them,
            // followed by the Files row.
            Assert.Equal(Directory.GetDirectories(root).Select(Path.GetFileName).Concat(new[] { "Files" }), Rows(form).Select(r => r.NodeData.Name));
            form.Close();
        }

        [Fact]
        public void ListsEachSubfolderThenTheFilesRowWithItsTotal()
        {
            string root = TestFolder.Make(("a/x", 1), ("b/y", 1), ("f", 1536));

            MainForm form = List(root);

            FSTreeNode[] rows = Rows(form);
            Assert.Equal(new[] { "a", "b" }, rows.Take(2).Select(r => r.NodeData.Name).OrderBy(n => n));
            Assert.Equal("Files", rows[2].NodeData.Name);
            Assert.Equal("1.50 KB", rows[2].Controls.Find("lblSize", true)[0].Text);
        }

        [Fact]
        public void TappingAFolderRowWalksDownAndTheFilesRowIgnoresTaps()
        {
            string root = TestFolder.Make(("a/inner/x", 1), ("f", 1));
            MainForm form = List(root);

            // A tap on the Files row leaves the listing as it was.
            Tap(Row(form, "Files"));
            Assert.Equal(new[] { "a", "Files" }, Rows(form).Select(r => r.NodeData.Name));

            Tap(Row(form, "a"));
            Assert.Equal(new[] { "inner", "Files" }, Rows(form).Select(r => r.NodeData.Name));
            // A row's path joins the tapped folder's path with the subfolder name.
            Assert.Equal(Path.Combine(root, "a", "inner"), Rows(form)[0].NodeData.Path);
        }

        [Fact]
        public void EveryBarIsItsSizeAsAShareOfTheLargest()
        {
            // big holds 3000 bytes and small 1000, so small's bar should be a third of the full
            // width, using integer division.
            string root = TestFolder.Make(("big/x", 3000), ("small/x", 1000));
            MainForm form = List(root);
            Control big = Row(form, "big").Controls["sizeIndicator"];
            Control small = Row(form, "small").Controls["sizeIndicator"];

            // The back panel's width is what a full bar measures.
            int full = BarWidth(big, "panelBack");
            List<int> resizedOn = new List<int>();
            // This records the thread on which the red bar of the largest row is resized.
            big.Controls["panelStatus"].Resize += (s, e) => resizedOn.Add(Thread.CurrentThread.ManagedThreadId);

            // The bars start at the designer's width, so wait for the scaled widths themselves.
            Assert.True(WaitFor(() => BarWidth(big) == full && BarWidth(small) == full / 3));
            // Sizes arrive on pool threads; the bars are only touched on the form's own thread.
            Assert.NotEmpty(resizedOn);
            Assert.All(resizedOn, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
            // The red panel lies in front of the back panel, or no bar shows.
            Assert.True(big.Controls.GetChildIndex(big.Controls["panelStatus"]) < big.Controls.GetChildIndex(big.Controls["panelBack"]));

            // Walking down scales against the new listing alone: small's only row is its Files row.
            Tap(Row(form, "small"));
            // Inside small, the Files row holding x is the only and so the largest row, and it
            // gets a full bar.
            Assert.Equal(full, BarWidth(Row(form, "Files")));
        }

        [Fact]
        public void ABarWithNoMaxValueIsEmpty()
        {
            // A zero MaxValue gives an empty bar.
            SizeIndicator bar = new SizeIndicator { Value = 5, MaxValue = 0 };

            Assert.Equal(0, BarWidth(bar));
        }

        [Fact]
        public void OpenFolderStartsTheFileExplorerWithTheFolderPath()
        {
            string root = TestFolder.Make(("a/x", 1));
            string bin = TestFolder.Make();
            string seen = Path.Combine(bin, "seen");
            string explorer = Path.Combine(bin, "fexplore.exe");
            // A shell script named fexplore.exe writes its arguments into the file seen, and
            // putting bin first on PATH lets the form's launch of that name find it.
            File.WriteAllText(explorer, "#!/bin/sh\necho \"$*\" > '" + seen + "'\n");
            // chmod makes the script executable so it can be started as a program.
            Process.Start("chmod", "+x " + explorer).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            MainForm form = List(root);

            ((LinkLabel)Row(form, "a").Controls.Find("lblName", true)[0]).ContextMenu.MenuItems[0].PerformClick();

            // The script runs in its own process, so the test waits until seen has content.
            Assert.True(WaitFor(() => File.Exists(seen) && File.ReadAllText(seen).Length > 0));
            Assert.Equal(Path.Combine(root, "a"), File.ReadAllText(seen).Trim());
            // The Files row's name label has no context menu, so it has no open-folder item.
            Assert.Null(Row(form, "Files").Controls.Find("lblName", true)[0].ContextMenu);
        }

        [Fact]
        public void AboutOpensModallyAndItsCloseItemClosesIt()
        {
            MainForm main = new MainForm();
            AboutForm about = null;
            bool modal = false;
            // The Forms timer ticks on this thread while About's modal loop runs, because the
            // PerformClick at the end blocks until the dialog closes.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                about = Application.OpenForms.OfType<AboutForm>().SingleOrDefault();
                if (about != null)
                {
                    modal = about.Modal;
                    // Clicking Close from inside the tick ends the modal loop, which lets the
                    // About click return.
                    about.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Close").PerformClick();
                }
            };
            timer.Start();

            main.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "About").PerformClick();

            Assert.NotNull(about);
            Assert.True(modal);
            // Once closed, the About form is no longer visible.
            Assert.False(about.Visible);
        }
    }
}
