/*
 * Drives the main window through the jobs a user runs: new, open, save, close, renumber, copy,
 * move, delete, backup, restore, find, about and keyboard stepping. The small helpers register a
 * handler for a dialog or message box with Ui before doing the click that shows it, so each answer
 * is in place when the dialog comes up. The helpers are then used in that order by every test. The
 * tests share the temp root and the main windows from the base class. The crash-log test instead
 * starts the program as a separate mono process with its own HOME folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NavisionIDE.Dialogs;
using NavisionIDE.Tools;
using Xunit;

namespace NavisionIDE.Tests
{
    /// <summary>
    /// The solution jobs driven through the main window as a user runs them: its menus, toolbar,
    /// tree context menu and keys, with the dialogs they open answered.
    /// </summary>
    public class SolutionJobsTests : MainWindowTest
    {
        public SolutionJobsTests()
        {
            // The open dialog starts in the desktop folder and stops to complain when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        /// <summary>
        /// File > Open Solution, typing the path of the solution's .navision file into the open
        /// dialog.
        /// </summary>
        private static NavisionSolution Open(MainForm form, NavisionSolution onDisk)
        {
            // The dialog's controls are reached through the dialog object's private fields, while
            // its window is picked out by the type name DialogForm.
            OpenFileDialog dialog = (OpenFileDialog)Ui.Get(form, "openFileDialog2");
            Ui.OnNextForm(f => f.GetType().Name == "DialogForm", f =>
            {
                ((ComboBox)Ui.Get(dialog, "fileNameComboBox")).Text = onDisk.ProjectFileName;
                ((Button)Ui.Get(dialog, "openSaveButton")).PerformClick();
            });
            // The handler above is registered before this click, which shows the open dialog. The
            // returned solution is whatever the window holds as current afterwards, so a caller
            // reopening an already open solution gets the current one back.
            MenuItem(form, "openSolutionToolStripMenuItem").PerformClick();
            return form.CurrentSolution;
        }

        /// <summary>
        /// Selects the node and clicks an item of the context menu the tree then shows.
        /// </summary>
        private static void ClickTreeMenu(TreeNode node, string itemName)
        {
            TreeView tree = node.TreeView;
            // The node is selected first, as a right-click would select it, before the menu is
            // shown at the node's position.
            tree.SelectedNode = node;
            ContextMenuStrip menu = tree.ContextMenuStrip;
            menu.Show(tree, node.Bounds.Location);
            // Items are found by Name, not by their visible text. Closing the menu afterwards
            // leaves it shut for the next call.
            menu.Items.Cast<ToolStripItem>().First(i => i.Name == itemName).PerformClick();
            menu.Close();
        }

        /// <summary>
        /// Answers the next message boxes, one after the other, with the buttons given; returns
        /// the texts they showed.
        /// </summary>
        private static List<string> AnswerMessageBoxes(params string[] buttons)
        {
            List<string> shown = new List<string>();
            // The list is empty on return and fills only as the boxes appear, so callers read it
            // after the action that shows them.
            AnswerMessageBox(buttons, shown, null);
            return shown;
        }

        /// <summary>
        /// Answers one box and, before clicking, registers the handler for the next. A click may
        /// bring up the next box at once, so its handler must already be waiting. The box just
        /// answered is still open at that point, so it is excluded by the previous check. For
        /// example, with Yes then Cancel: the first box's text is added (count 1 &lt; 2), the
        /// second handler is registered, and Yes is clicked. The second box's text is then added
        /// (count 2), nothing more is registered, and buttons[1], Cancel, is clicked.
        /// </summary>
        private static void AnswerMessageBox(string[] buttons, List<string> shown, Form previous)
        {
            Ui.OnNextForm(f => f.GetType().Name == "MessageBoxForm" && f != previous, f =>
            {
                // The shown text is read from the message box's private msgbox_text field.
                shown.Add((string)Ui.Get(f, "msgbox_text"));
                if (shown.Count < buttons.Length)
                {
                    AnswerMessageBox(buttons, shown, f);
                }
                // The ampersands are dropped before comparing, so a mnemonic button text such as
                // &Yes matches Yes.
                Ui.Find<Button>(f, b => b.Text.Replace("&", "") == buttons[shown.Count - 1]).PerformClick();
            });
        }

        private static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Opens the object's whole text in its tab and edits it there.
        /// </summary>
        private static void Edit(MainForm form, NavisionObject obj, string oldText, string newText)
        {
            obj.Node.TreeView.SelectedNode = obj.Node;
            // The tree's double-click handler is called by reflection with the tree as sender,
            // which opens the selected object's editor tab.
            Ui.Call(form, "ObjectsTree_DoubleClick", obj.Node.TreeView, EventArgs.Empty);
            // string.Replace changes every occurrence. If oldText is absent, the text stays as it
            // was and nothing reports it.
            obj.CodeEditorWindow.Document.Text = obj.CodeEditorWindow.Document.Text.Replace(oldText, newText);
        }

        [Fact]
        public void StartAndCreateNewSolution_ShowTheWindowAndTheNewSolution_ANewWindowListsItInRecentSolutions()
        {
            MainForm first = ShowMainForm();
            // The menu, toolbar buttons and tabs of a fresh window, before any solution exists.
            Assert.Equal(new[] { "&File", "So&lution", "&Help" }, ((MenuStrip)Ui.Get(first, "appMenu")).Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Start new solution", "Open Existing Solution", "Objects List", "Save Solution", "Save All" },
                ((ToolStrip)Ui.Get(first, "toolStrip1")).Items.OfType<ToolStripButton>().Select(i => i.Text));
            Assert.Equal(new[] { "Compare", "Solutions Compare" }, Titles(first));

            // Answers the solution properties dialog that the next click opens, naming the
            // solution Alpha and placing it under root.
            Ui.OnNext<SolutionProperties>(d =>
            {
                ((TextBox)Ui.Get(d, "nameTextBox")).Text = "Alpha";
                ((TextBox)Ui.Get(d, "folderTextBox")).Text = root;
                ((Button)Ui.Get(d, "okButton")).PerformClick();
            });
            MenuItem(first, "toolStripMenuItem4").PerformClick();

            // The solution gets its own folder, named after it under the chosen folder, holding
            // the .navision file and an Objects folder.
            Assert.True(File.Exists(Path.Combine(root, "Alpha", "Alpha.navision")) && Directory.Exists(Path.Combine(root, "Alpha", "Objects")));
            NavisionSolution alpha = first.CurrentSolution;
            // The tree's parent control carries the solution's name.
            Assert.Equal("Alpha", alpha.SolutionTree.Parent.Text);
            Assert.Equal(new[] { "Tables", "Forms", "Codeunits", "Reports", "Dataports", "XMLPorts", "MenuSuites" }, Texts(alpha.SolutionTree.Nodes));
            Assert.Contains(alpha, ((ToolStripComboBox)Ui.Get(first, "sourceSolutionCombo")).Items.Cast<object>());
            Assert.Contains(alpha, ((ToolStripComboBox)Ui.Get(first, "destSolutionCombo")).Items.Cast<object>());

            // The second window finds Alpha among its recent solutions, matched by the item's Tag
            // holding the project file path.
            MainForm second = ShowMainForm();
            ToolStripMenuItem recent = (ToolStripMenuItem)Ui.Get(second, "recentSolutionsToolStripMenuItem");
            recent.DropDownItems.Cast<ToolStripItem>().First(i => (string)i.Tag == alpha.ProjectFileName).PerformClick();
            Assert.Equal(alpha.ProjectFileName, second.CurrentSolution.ProjectFileName);
        }

        private static string[] Titles(MainForm form)
        {
            // The tabs are read by index from the tab strip's Items.
            FarsiLibrary.Win.FATabStrip strip = (FarsiLibrary.Win.FATabStrip)Ui.Get(form, "faTabStrip1");
            return Enumerable.Range(0, strip.Items.Count).Select(i => strip.Items[i].Title).ToArray();
        }

        [Fact]
        public void UnhandledError_WritesTheCrashLogToTheDesktopWithTheUptime()
        {
            // The main window reads the saved recent solutions while it loads, so a settings file
            // it cannot read makes it fail: start the program once so it saves its settings (it
            // does when the list is still empty), then spoil them and start it again.
            string home = Path.Combine(root, "home");
            // The Desktop folder is made under the fake home so the crash log has somewhere to
            // land.
            Directory.CreateDirectory(Path.Combine(home, "Desktop"));
            string crashLog = Path.Combine(home, "Desktop", "nide_crash.log");

            Process program = StartProgram(home);
            string[] configs;
            try
            {
                // The first run writes user.config somewhere under the fake HOME. The program is
                // stopped as soon as any such file appears.
                configs = WaitFor(() => Directory.GetFiles(home, "user.config", SearchOption.AllDirectories), c => c.Length > 0);
            }
            finally
            {
                // The finally block stops the program even when the wait gives up.
                Stop(program);
            }
            foreach (string config in configs)
            {
                // An unclosed XML fragment replaces each settings file.
                File.WriteAllText(config, "<configuration><userSettings>");
            }
            program = StartProgram(home);
            string log;
            try
            {
                // A log that is not there yet reads as empty, so polling goes on until the file
                // exists and contains the dashes.
                log = WaitFor(() => File.Exists(crashLog) ? File.ReadAllText(crashLog) : "", l => l.Contains("-----"));
            }
            finally
            {
                Stop(program);
            }

            // Substring(20) skips the 20 characters of "Application uptime: ", and Trim drops a
            // trailing carriage return. For example, "Application uptime: 00:00:03.5\r" gives
            // "00:00:03.5".
            string uptime = log.Split('\n').First(l => l.StartsWith("Application uptime: ")).Substring(20).Trim();
            // Only checks that the uptime parses as a TimeSpan between zero and one minute.
            Assert.InRange(TimeSpan.Parse(uptime), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void OpenSolution_FillsTheTree_OpeningItAgainSaysItIsAlreadyOpened()
        {
            MainForm form = ShowMainForm();
            NavisionSolution onDisk = SolutionOnDisk("Sample", false, "Table50000.txt", "Codeunit50001.txt");

            NavisionSolution sample = Open(form, onDisk);

            Assert.Equal(new[] { "Sample Customer (Table50000)" }, Texts(sample.TablesNode.Nodes));
            Assert.Equal(new[] { "Sample Customer Mgt. (Codeunit50001)" }, Texts(sample.CodeunitsNode.Nodes));
            // The message box handler is registered before the second open, which finds the
            // solution already open.
            List<string> shown = AnswerMessageBoxes("OK");
            Open(form, onDisk);
            List<string> shownForRecent = AnswerMessageBoxes("OK");
            ToolStripMenuItem recent = (ToolStripMenuItem)Ui.Get(form, "recentSolutionsToolStripMenuItem");
            // Picking the same solution from the recent list must give the same message.
            recent.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Sample").PerformClick();
            Assert.Equal(new[] { "Solution already opened", "Solution already opened" }, shown.Concat(shownForRecent));
            // Neither reopening added a navigation page.
            Assert.Equal(1, ((Ascend.Windows.Forms.NavigationPane)Ui.Get(form, "solutionNavigator")).NavigationPageCount);
        }

        [Fact]
        public void SaveSolutionAndSaveAll_WriteTheChangedObjectsAndDropTheirAsterisks()
        {
            MainForm form = ShowMainForm();
            NavisionSolution first = Open(form, SolutionOnDisk("First", false, "Table50000.txt"));
            NavisionSolution second = Open(form, SolutionOnDisk("Second", false, "Codeunit50001.txt"));
            NavisionObject table = first.Objects["Table000000050000"];
            NavisionObject codeunit = second.Objects["Codeunit000000050001"];
            // The edits go through each object's editor tab, as a user would type them.
            Edit(form, table, "Version List=S1.00;", "Version List=S1.01;");
            Edit(form, codeunit, "Version List=S1.00;", "Version List=S1.02;");

            // Save Solution saves the current (last opened) solution only.
            MenuItem(form, "toolStripMenuItem5").PerformClick();
            // The codeunit of the current solution is written, while the other solution's table
            // file still holds the old version.
            Assert.Contains("Version List=S1.02;", File.ReadAllText(Path.Combine(root, "Second", "Objects", "Codeunit50001.txt")));
            Assert.Contains("Version List=S1.00;", File.ReadAllText(Path.Combine(root, "First", "Objects", "Table50000.txt")));
            // An asterisk before a node's text marks an unsaved object. It is gone from the saved
            // codeunit but still on the table.
            Assert.Equal(new[] { "Sample Customer Mgt. (Codeunit50001)", "*Sample Customer (Table50000)" }, new[] { codeunit.Node.Text, table.Node.Text });

            MenuItem(form, "btnSaveAllSolutions").PerformClick();
            Assert.Contains("Version List=S1.01;", File.ReadAllText(Path.Combine(root, "First", "Objects", "Table50000.txt")));
            Assert.Equal("Sample Customer (Table50000)", table.Node.Text);
        }

        [Fact]
        public void CloseSolution_AsksThenSavesOnYesKeepsTheFileOnNoAndStaysOpenOnCancel()
        {
            MainForm form = ShowMainForm();
            NavisionSolution first = Open(form, SolutionOnDisk("First", false, "Table50000.txt"));
            // The second solution holds both objects, so its table can be opened after the
            // codeunit is edited.
            NavisionSolution second = Open(form, SolutionOnDisk("Second", false, "Codeunit50001.txt", "Table50000.txt"));
            Edit(form, first.Objects["Table000000050000"], "Version List=S1.00;", "Version List=S1.01;");
            Edit(form, second.Objects["Codeunit000000050001"], "Version List=S1.00;", "Version List=S1.02;");
            // Opening another object, not yet parsed, leaves the codeunit's edit to be saved.
            TreeNode table = second.Objects["Table000000050000"].Node;
            table.TreeView.SelectedNode = table;
            Ui.Call(form, "ObjectsTree_DoubleClick", table.TreeView, EventArgs.Empty);
            Ascend.Windows.Forms.NavigationPane navigator = (Ascend.Windows.Forms.NavigationPane)Ui.Get(form, "solutionNavigator");
            ToolStripComboBox sourceCombo = (ToolStripComboBox)Ui.Get(form, "sourceSolutionCombo");
            ToolStripItem close = MenuItem(form, "closeSolutionToolStripMenuItem");

            // Answering No to the close question leaves everything open and asks nothing more.
            List<string> declined = AnswerMessageBoxes("No");
            close.PerformClick();
            // Yes to closing, then Cancel to saving, must also keep the solution open.
            List<string> cancelled = AnswerMessageBoxes("Yes", "Cancel");
            close.PerformClick();
            Assert.Equal(new[] { "Close solution 'Second'?" }, declined);
            Assert.Equal(new[] { "Close solution 'Second'?", "Do you want to save changes?" }, cancelled);
            // Both solutions are still open after the two refusals.
            Assert.Equal(2, navigator.NavigationPageCount);

            // Yes to both questions saves the codeunit's edit and closes Second, leaving First as
            // the only and current solution.
            AnswerMessageBoxes("Yes", "Yes");
            close.PerformClick();
            Assert.Contains("Version List=S1.02;", File.ReadAllText(Path.Combine(root, "Second", "Objects", "Codeunit50001.txt")));
            Assert.False(second.HasChanges);
            Assert.Equal(new object[] { first }, sourceCombo.Items.Cast<object>());
            Assert.Same(first, form.CurrentSolution);

            // Yes to closing and No to saving closes First, so its file keeps S1.00 and nothing is
            // left open.
            AnswerMessageBoxes("Yes", "No");
            close.PerformClick();
            Assert.Contains("Version List=S1.00;", File.ReadAllText(Path.Combine(root, "First", "Objects", "Table50000.txt")));
            Assert.Equal(0, navigator.NavigationPageCount);
            Assert.Empty(sourceCombo.Items);
            Assert.Null(form.CurrentSolution);
        }

        [Fact]
        public void Renumber_RefusesATakenNumberWithTheDialogOpen_ThenShowsTheObjectUnderItsNewNumber()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = Open(form, SolutionOnDisk("Renumber", false, "Table50000.txt", "P4_tablerelation.txt"));
            NavisionObject table = solution.Objects["Table000000050000"], probe = solution.Objects["Table000000050094"];
            // The probe now refers to Record 50000 under the id @50000. The renumber must change
            // the first number and leave the id.
            Edit(form, probe, "Setup@1000 : Record 50010", "Probe@50000 : Record 50000");
            // The texts are captured before renumbering, to compare against afterwards.
            string tableText = table.ObjectText, probeText = probe.ObjectText;
            string refused = null;
            bool stayedOpen = false;
            // Inside the modal dialog, 50094 is tried first and refused because the probe table
            // holds that number. The refusal must leave the dialog open with no result, and then
            // 50100 is entered and accepted.
            Ui.OnNext<ObjectRenumberDialog>(d =>
            {
                TextBox newId = (TextBox)Ui.Get(d, "newIdTextBox");
                Button ok = (Button)Ui.Get(d, "okButton");
                newId.Text = "50094";
                // The answer to the refusal box is registered before OK is clicked, since OK shows
                // it.
                List<string> shown = AnswerMessageBoxes("OK");
                ok.PerformClick();
                refused = shown.FirstOrDefault();
                stayedOpen = d.Visible && d.DialogResult == DialogResult.None;
                newId.Text = "50100";
                ok.PerformClick();
            });

            ClickTreeMenu(table.Node, "renumberToolStripMenuItem");

            Assert.Equal("Table 50094 already exists in the solution.", refused);
            Assert.True(stayedOpen);
            // The renumbered table keeps its place ahead of the probe, and both objects are marked
            // changed.
            Assert.Equal(new[] { "*Sample Customer (Table50100)", "*Probe Relations (Table50094)" }, Texts(solution.TablesNode.Nodes));
            // Only the number itself changes (not the @id) and the lines end as they did.
            Assert.Equal(new[] { tableText.Replace("Table 50000", "Table 50100"), probeText.Replace("Record 50000", "Record 50100") }, new[] { table.ObjectText, probe.ObjectText });
            MenuItem(form, "saveSolutionToolStripMenuItem").PerformClick();
            // A new window opens the saved solution from disk, so the keys reflect the renamed
            // file.
            Assert.Equal(new[] { "Table000000050094", "Table000000050100" }, Open(ShowMainForm(), solution).Objects.Keys);
        }

        [Fact]
        public void DeleteCopyToAndMoveTo_FromTheTreeMenu_MoveTheObjectsBetweenTheOpenSolutions()
        {
            MainForm form = ShowMainForm();
            NavisionSolution source = Open(form, SolutionOnDisk("Source", false, "Table50000.txt", "Codeunit50001.txt", "P4_tablerelation.txt"));
            NavisionSolution target = Open(form, SolutionOnDisk("Target", false));
            // Each Copy To / Move To handler is registered just before the click that shows its
            // dialog. Delete gets none, as it shows no dialog here.
            AnswerSelectSolution(target);
            ClickTreeMenu(source.Objects["Table000000050000"].Node, "copyToToolStripMenuItem");
            AnswerSelectSolution(target);
            ClickTreeMenu(source.Objects["Codeunit000000050001"].Node, "moveToToolStripMenuItem");
            ClickTreeMenu(source.Objects["Table000000050094"].Node, "deleteToolStripMenuItem");

            Assert.Equal(new[] { "Sample Customer (Table50000)" }, Texts(source.TablesNode.Nodes));
            Assert.Empty(source.CodeunitsNode.Nodes);
            Assert.Equal(new[] { "Sample Customer (Table50000)" }, Texts(target.TablesNode.Nodes));
            Assert.Equal(new[] { "Sample Customer Mgt. (Codeunit50001)" }, Texts(target.CodeunitsNode.Nodes));
            // Delete and Move To removed their files from Source, while Copy To left the table.
            Assert.Equal(new[] { "Table50000.txt" }, Directory.GetFiles(Path.Combine(root, "Source", "Objects")).Select(Path.GetFileName));
            // The names are sorted, because Directory.GetFiles gives no set order.
            Assert.Equal(new[] { "Codeunit50001.txt", "Table50000.txt" }, Directory.GetFiles(Path.Combine(root, "Target", "Objects")).Select(Path.GetFileName).OrderBy(n => n));
        }

        /// <summary>
        /// Picks the solution in the next Copy To / Move To dialog.
        /// </summary>
        private static void AnswerSelectSolution(NavisionSolution choice)
        {
            Ui.OnNext<SelectSolutionDialog>(d =>
            {
                ((ListBox)Ui.Get(d, "solutionsListBox")).SelectedItem = choice;
                ((Button)Ui.Get(d, "okButton")).PerformClick();
            });
        }

        [Fact]
        public void BackupAndRestore_FromTheFileMenu_BringBackADeletedObject()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = Open(form, SolutionOnDisk("Backup", false, "Table50000.txt", "Codeunit50001.txt"));
            // The backup's confirmation box is answered with OK.
            List<string> shown = AnswerMessageBoxes("OK");
            MenuItem(form, "toolStripMenuItem8").PerformClick();
            // Single also checks that the backup made exactly one folder under the solution's
            // Backup folder.
            string backup = Directory.GetDirectories(Path.Combine(root, "Backup", "Backup")).Single();
            Assert.Equal(new[] { string.Format("Backup '{0}' has been created.", Path.GetFileName(backup)) }, shown);
            Assert.Equal(new[] { "Codeunit50001.txt", "Table50000.txt" }, Directory.GetFiles(backup).Select(Path.GetFileName).OrderBy(n => n));

            ClickTreeMenu(solution.Objects["Table000000050000"].Node, "deleteToolStripMenuItem");
            // The backup list has only the one backup, at index 0.
            Ui.OnNext<SelectSolutionBackupDialog>(d =>
            {
                ((ListBox)Ui.Get(d, "backupsListBox")).SelectedIndex = 0;
                ((Button)Ui.Get(d, "okButton")).PerformClick();
            });
            MenuItem(form, "toolStripMenuItem9").PerformClick();

            // Restoring brings back the deleted table, both on disk and in the tree.
            Assert.True(File.Exists(Path.Combine(root, "Backup", "Objects", "Table50000.txt")));
            Assert.Equal(new[] { "Sample Customer (Table50000)" }, Texts(solution.TablesNode.Nodes));
        }

        [Fact]
        public void FindInTree_FromADependencyNode_SelectsTheObjectsOwnNode()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = Open(form, SolutionOnDisk("Find", false, "Table50000.txt", "Codeunit50001.txt"));
            NavisionObject table = solution.Objects["Table000000050000"];
            // Showing dependencies adds child nodes under the codeunit. The first child holds the
            // used objects, each tagged with its NavisionObject, which is how the table's entry is
            // found.
            ClickTreeMenu(solution.Objects["Codeunit000000050001"].Node, "showDependenciesToolStripMenuItem");
            TreeNode usedTable = solution.Objects["Codeunit000000050001"].Node.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Tag == table);

            ClickTreeMenu(usedTable, "findInTreeToolStripMenuItem");

            Assert.Same(table.Node, solution.SolutionTree.SelectedNode);
        }

        [Fact]
        public void About_ShowsTheAboutBox()
        {
            MainForm form = ShowMainForm();
            string title = null;
            // Reads the about box's title and closes it.
            Ui.OnNext<AboutBox1>(d =>
            {
                title = d.Text;
                ((Button)Ui.Get(d, "okButton")).PerformClick();
            });

            MenuItem(form, "aboutToolStripMenuItem").PerformClick();

            Assert.Equal("About NavisionIDE", title);
        }

        [Fact]
        public void Keys_CtrlAltUpDownStepThroughSolutionPages_CtrlPageUpDownThroughTabs()
        {
            MainForm form = ShowMainForm();
            NavisionSolution first = Open(form, SolutionOnDisk("First", false));
            NavisionSolution second = Open(form, SolutionOnDisk("Second", false));
            NavisionSolution third = Open(form, SolutionOnDisk("Third", false));
            FarsiLibrary.Win.FATabStrip tabs = (FarsiLibrary.Win.FATabStrip)Ui.Get(form, "faTabStrip1");
            // The first tab is selected so the tab keys below start from index 0.
            tabs.SelectedItem = tabs.Items[0];
            List<NavisionSolution> solutions = new List<NavisionSolution>();
            List<int> selectedTabs = new List<int>();
            // A typed key meets the form's command keys first; under Mono, Up and Down go no further.
            foreach (Keys key in new[] { Keys.Up, Keys.Up, Keys.Up, Keys.Down, Keys.Down, Keys.Down })
            {
                // ProcessCmdKey is called by reflection with a WM_KEYDOWN message (0x0100) and
                // Ctrl+Alt plus the key. Starting at Third, the last one opened, Up gives Second,
                // First, First, stopping at the first page without wrapping, and Down gives
                // Second, Third, Third.
                Ui.Call(form, "ProcessCmdKey", Message.Create(form.Handle, 0x0100, (IntPtr)key, IntPtr.Zero), Keys.Control | Keys.Alt | key);
                solutions.Add(form.CurrentSolution);
            }
            // The code's two Ctrl+Space combinations (Space | RButton, Space | LButton) have the
            // values of PageDown and PageUp.
            foreach (Keys key in new[] { Keys.PageDown, Keys.PageDown, Keys.PageUp, Keys.PageUp })
            {
                // The tab strip holds the two tabs Compare and Solutions Compare. From index 0,
                // PageDown gives 1 and stays at 1, and PageUp gives 0 and stays at 0.
                Ui.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Control | key));
                selectedTabs.Add(tabs.Items.IndexOf(tabs.SelectedItem));
            }

            Assert.Equal(new[] { second, first, first, second, third, third }, solutions);
            Assert.Equal(new[] { 1, 1, 0, 0 }, selectedTabs);
        }

        private static Process StartProgram(string home)
        {
            // The program's own folder, not the test runner's shadow copy of it.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath + "\"");
            // UseShellExecute must be false for the environment variables below to apply.
            start.UseShellExecute = false;
            // HOME points at the test's folder, so the program's settings and Desktop live under
            // it.
            start.EnvironmentVariables["HOME"] = home;
            // MONO_IOMAP=all makes Mono match file paths without regard to case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Without the XDG variables, the config and data folders fall back to paths under
            // HOME.
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            return Process.Start(start);
        }

        private static void Stop(Process program)
        {
            // Kill and wait only while it still runs, so the process has ended before the test
            // goes on and before root is deleted at disposal.
            if (!program.HasExited)
            {
                program.Kill();
                program.WaitForExit();
            }
            program.Dispose();
        }

        /// <summary>
        /// Reads the value until it is ready, for at most a minute.
        /// </summary>
        private static T WaitFor<T>(Func<T> read, Func<T, bool> ready)
        {
            // Polls every 200 ms until the value is ready or a minute has passed. The final assert
            // fails with a message if the last value read is still not ready.
            DateTime until = DateTime.Now.AddMinutes(1);
            T value = read();
            while (!ready(value) && DateTime.Now < until)
            {
                Thread.Sleep(200);
                value = read();
            }
            Assert.True(ready(value), "Gave up waiting.");
            return value;
        }
    }
}
