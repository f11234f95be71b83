/*
 * Exercises the main window's object-viewing jobs end to end: each test starts from ShowMainForm,
 * opens solutions written to disk and then acts only through menus, tree and grid context menus,
 * simulated mouse messages and key presses. Private handlers and fields are reached through Ui's
 * reflection helpers. Modal windows are answered by handlers registered with Ui before the click
 * that opens them, because that click does not return while the window is up. Select, RightClick
 * and ClickTreeMenu build on each other: select the node, send the context menu message, then
 * click the item. Results are read back from the solution's objects, their tree nodes, the tab
 * strip's selected tab and the controls on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ascend.Windows.Forms;
using FarsiLibrary.Win;
using Fireball.Windows.Forms;
using NavisionIDE.Dialogs;
using NavisionIDE.Tools;
using NavisionIDE.UserControls;
using Xunit;

namespace NavisionIDE.Tests
{
    /// <summary>
    /// The jobs that show objects in views (editor tabs, lists, compare panes), driven through the
    /// main window as a user runs them: its menus, the object context menu of the solution tree,
    /// double-clicks and the dialogs they open.
    /// </summary>
    public class ViewJobsTests : MainWindowTest
    {
        /// <summary>
        /// Opens, in the main window, a solution saved on disk that holds the objects of the data
        /// files; edit changes each object file's text before the solution is opened.
        /// </summary>
        private NavisionSolution OpenSolution(MainForm form, string name, Func<string, string> edit, params string[] dataFiles)
        {
            // Builds the solution on disk from the data files; its object files are then rewritten
            // in place, so the edits are in them before LoadExistingSolution reads them.
            NavisionSolution solution = SolutionOnDisk(name, true, dataFiles);
            foreach (string fileName in Directory.GetFiles(Path.Combine(root, name, "Objects")))
            {
                // Every file in the Objects folder passes through edit, so one replacement reaches
                // each object that contains the searched text; a text without it is written back
                // unchanged.
                File.WriteAllText(fileName, edit(File.ReadAllText(fileName)));
            }
            // What Open Solution does with the file its dialog returns.
            Ui.Call(form, "LoadExistingSolution", solution.ProjectFileName);
            // The loaded solution is read back from the main window, so tests check the instance
            // the window's tree and views work with.
            return form.CurrentSolution;
        }

        private NavisionSolution OpenSolution(MainForm form, string name, params string[] dataFiles)
        {
            // Identity edit: each object file is rewritten with its own text.
            return OpenSolution(form, name, text => text, dataFiles);
        }

        /// <summary>
        /// Shows the solution's page in the navigation pane and selects the node in its tree.
        /// </summary>
        private static void Select(MainForm form, TreeNode node)
        {
            // The tree's parent is the solution's navigation page; showing that page first makes
            // this node's tree the visible one.
            NavigationPane pane = (NavigationPane)Ui.Get(form, "solutionNavigator");
            pane.SelectedNavigationPage = (NavigationPanePage)node.TreeView.Parent;
            node.TreeView.SelectedNode = node;
        }

        /// <summary>
        /// A double-click on the node: the tree gets the mouse messages of two left clicks.
        /// </summary>
        private static void DoubleClick(MainForm form, TreeNode node)
        {
            Select(form, node);
            // Scrolls the node into view so that its Bounds lie inside the tree's client area,
            // where the clicks are aimed.
            node.EnsureVisible();
            // lParam packs the client point with Y in the high 16 bits and X in the low 16; the +2
            // puts it just inside the node's top-left corner. For Bounds at (20, 48) that is (50
            // << 16) | 22.
            IntPtr at = (IntPtr)(((node.Bounds.Y + 2) << 16) | (node.Bounds.X + 2));
            // Down, up, double-click, up: the order in which Windows delivers a double-click, so
            // the tree runs both its click and its double-click handling.
            foreach (int message in new[] { 0x0201, 0x0202, 0x0203, 0x0202 })
            {
                // wParam is 1 (left button held) for the down and double-click messages and 0 for
                // the ups. WndProc is protected, so Ui.Call invokes it by reflection, and the tree
                // handles each message at once instead of through the message queue.
                Ui.Call(node.TreeView, "WndProc", Message.Create(node.TreeView.Handle, message, (IntPtr)(message == 0x0202 ? 0 : 1), at));
            }
        }

        /// <summary>
        /// A right click at the point: the control gets the context menu message and opens its
        /// context menu there, as its source control.
        /// </summary>
        private static ContextMenuStrip RightClick(Control control, Point at)
        {
            // The context menu message carries screen coordinates, so the client point is
            // converted first.
            Point screen = control.PointToScreen(at);
            // wParam names the control as the window clicked in; lParam packs screen Y high and X
            // low, as for the mouse messages.
            Message message = Message.Create(control.Handle, 0x007B, control.Handle, (IntPtr)((screen.Y << 16) | screen.X));
            Ui.Call(control, "WndProc", message);
            // Returns the control's assigned strip, which is the same instance on every call, so
            // callers can keep using a menu they got earlier.
            return control.ContextMenuStrip;
        }

        /// <summary>
        /// Selects the node, right-clicks it and clicks the item of the context menu.
        /// </summary>
        private static void ClickTreeMenu(MainForm form, TreeNode node, string itemName)
        {
            Select(form, node);
            // The node's top-left corner is the client point, so the menu opens over the selected
            // node.
            ContextMenuStrip menu = RightClick(node.TreeView, node.Bounds.Location);
            // If no level holds an item with this name, MenuItem returns null and this line throws
            // NullReferenceException.
            MenuItem(menu.Items, itemName).PerformClick();
            // Closing the shown menu keeps it from staying open over later steps.
            menu.Close();
        }

        private static ToolStripItem MenuItem(ToolStripItemCollection items, string name)
        {
            // Depth-first: an item's own name is checked before its drop-down, and the first match
            // in menu order wins.
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                {
                    return item;
                }
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                // Only menu items have drop-downs; separators and other item kinds are not
                // searched below.
                ToolStripItem hit = menuItem == null ? null : MenuItem(menuItem.DropDownItems, name);
                if (hit != null)
                {
                    return hit;
                }
            }
            // null when no item at this level or below has the name.
            return null;
        }

        private static TreeNode Child(TreeNode node, string text)
        {
            // First throws InvalidOperationException when no child carries exactly this text, so a
            // renamed node fails here.
            return node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        private static FATabStrip Tabs(MainForm form)
        {
            return (FATabStrip)Ui.Get(form, "faTabStrip1");
        }

        /// <summary>
        /// The control of type T on the selected tab.
        /// </summary>
        private static T OnSelectedTab<T>(MainForm form) where T : Control
        {
            // Because the match accepts everything, Find returns the first control of type T in
            // depth-first order; a tab holding two such controls yields the earlier one.
            return Ui.Find<T>(Tabs(form).SelectedItem, c => true);
        }

        /// <summary>
        /// Types the text into the editor at its caret, key by key.
        /// </summary>
        private static void Type(CodeEditorControl editor, string text)
        {
            foreach (char c in text)
            {
                // Each character goes through the editor's own key-press handler, so it is
                // inserted at the caret; the tests type at the start and then see the character
                // lead the object text.
                Ui.Call(editor, "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        private static string[] Texts(ListView list, int column)
        {
            // Column 0 is the item's own text, because a ListViewItem's first subitem is the item
            // itself.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>
        /// Clicks a tab's close box, where the strip draws it.
        /// </summary>
        private static void CloseTab(FATabStrip strip, FATabStripItem item)
        {
            // Header rectangles come back in item order, so the item's index picks its header.
            List<Rectangle> headers = (List<Rectangle>)Ui.Call(strip, "GetHeaderRectangles");
            Rectangle close = (Rectangle)Ui.Call(strip, "GetCloseRectangle", headers[strip.Items.IndexOf(item)]);
            // A left mouse-down at the centre of the close box; for a close box at (100, 4, 12,
            // 12) the click lands at (106, 10).
            Ui.Call(strip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, close.X + close.Width / 2, close.Y + close.Height / 2, 0));
        }

        /// <summary>
        /// The editor's text with the object text's line ends.
        /// </summary>
        private static string Shown(CodeEditorControl editor)
        {
            // Only CR LF pairs become LF; a text that already uses LF passes through unchanged.
            return editor.Document.Text.Replace("\r\n", "\n");
        }

        /// <summary>
        /// Solution > Load Object(s), typing the file's path into the open dialog and answering
        /// the import preview.
        /// </summary>
        private static void LoadObjects(MainForm form, string fileName, Action<ImportPreviewDialog> preview)
        {
            // This is the main window's own dialog instance, so filling its private fields drives
            // the dialog that the menu shows.
            OpenFileDialog dialog = (OpenFileDialog)Ui.Get(form, "openFileDialog1");
            // Registered before the menu click, because that click does not return while the
            // dialog is up; the timer finds the dialog's form from inside its modal loop.
            Ui.OnNextForm(f => f.GetType().Name == "DialogForm", f =>
            {
                // The preview opens only after Open is clicked, so its handler is started first
                // and is already polling when that window appears.
                Ui.OnNext<ImportPreviewDialog>(preview);
                ((ComboBox)Ui.Get(dialog, "fileNameComboBox")).Text = fileName;
                ((Button)Ui.Get(dialog, "openSaveButton")).PerformClick();
            });
            MenuItem(form, "loadObjectsToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void LoadObjects_AddsTheTickedObjectsMarkedChanged_SkipExistingKeepsTheSolutionsObject()
        {
            MainForm form = ShowMainForm();
            // Without a solution the menu items are disabled; the handler itself says why.
            Func<string> shown = Ui.AnswerMessageBox("OK");
            // The handler is called directly because PerformClick does nothing on a disabled item;
            // the handler set just above answers its message box.
            Ui.Call(form, "loadObjectsToolStripMenuItem_Click", null, EventArgs.Empty);
            // The box text has a line feed between its two sentences.
            Assert.Equal("Solution not selected.\nPlease open and select solution before import.", shown());

            // The solution starts with Table 50000 only; table keeps that instance for the Skip
            // existing check.
            NavisionSolution solution = OpenSolution(form, "Import", "Table50000.txt");
            NavisionObject table = solution.Objects["Table000000050000"];
            string export = Path.Combine(root, "export.txt");
            // The export file joins Table 50000, renamed to New Customer, with the combined file.
            // As the assertions below show, it holds that table plus table 50010, codeunit 50011
            // and form 50012.
            File.WriteAllText(export, File.ReadAllText(DataFile("Table50000.txt")).Replace("Sample Customer", "New Customer") + File.ReadAllText(DataFile("Combined50010-50012.txt")));

            LoadObjects(form, export, preview =>
            {
                DataGridView grid = Ui.Find<DataGridView>(preview, g => true);
                // Unticking the Form row keeps form 50012 out; Single throws if the grid shows no
                // Form row or more than one.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Type"].Value == "Form").Cells["Import"].Value = false;
                // Skip existing leaves the solution's Table 50000 as it is, so the renamed copy in
                // the file is ignored.
                Ui.Find<RadioButton>(preview, r => r.Text == "Skip existing").PerformClick();
                Ui.Find<Button>(preview, b => b.Text == "OK").PerformClick();
            });

            // Keys come back in sorted order; the form's key is absent because its row was not
            // ticked.
            Assert.Equal(new[] { "Codeunit000000050011", "Table000000050000", "Table000000050010" }, solution.Objects.Keys);
            Assert.Same(table, solution.Objects["Table000000050000"]);
            // Imported objects get a leading asterisk as changed; the skipped table keeps its
            // unmarked caption.
            Assert.Equal(new[] { "Sample Customer (Table50000)", "*Sample Setup (Table50010)" }, solution.TablesNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("*Sample Setup Mgt. (Codeunit50011)", solution.CodeunitsNode.Nodes[0].Text);

            // When the preview is accepted as it opens, the file's Table 50000 replaces the
            // solution's one.
            LoadObjects(form, export, preview => Ui.Find<Button>(preview, b => b.Text == "OK").PerformClick());

            // The replaced table takes the file's caption and is marked changed.
            Assert.Equal("*New Customer (Table50000)", solution.Objects["Table000000050000"].Node.Text);
            Assert.Equal(new[] { "*New Customer (Table50000)", "*Sample Setup (Table50010)" }, solution.TablesNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void BrowseAndEdit_DoubleClickShowsTheNodesText_TheTextViewsTakeEdits_ObjectTabsClose()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = OpenSolution(form, "Browse", "Table50000.txt", "Combined50010-50012.txt");
            NavisionObject table = solution.Objects["Table000000050000"];
            NavisionObject setupForm = solution.Objects["Form000000050012"];

            table.Node.Expand();
            // Double-clicking the Text child opens and selects the table's tab, which shows the
            // whole object text.
            DoubleClick(form, Child(table.Node, "Text"));
            CodeEditorControl editor = table.CodeEditorWindow;
            Assert.Same(table.TabPageControl, Tabs(form).SelectedItem);
            Assert.Equal(table.ObjectText, Shown(editor));
            Assert.Equal("Sample Customer (Table50000)", table.Node.Text);
            // The caret is at the start, so X becomes the first character of the object text; the
            // edit marks both the node and the tab title with an asterisk.
            Type(editor, "X");
            Assert.StartsWith("XOBJECT Table 50000", table.ObjectText);
            Assert.Equal("*Sample Customer (Table50000)", table.Node.Text);
            Assert.Equal("*Sample Customer (Table50000)", table.TabPageControl.Title);

            // Another view of the same object reuses its editor and swaps in the keys text.
            DoubleClick(form, Child(table.Node, "Keys"));
            Assert.Same(editor, table.CodeEditorWindow);
            Assert.Equal(table.KeysText, Shown(editor));
            // Double-clicking the object node itself brings the whole text back, and the next key
            // lands before the earlier X.
            DoubleClick(form, table.Node);
            Type(editor, "Z");
            Assert.StartsWith("ZXOBJECT Table 50000", table.ObjectText);

            // The field node's caption carries 2, the number used to index Fields below.
            DoubleClick(form, Child(Child(table.Node, "Fields"), "Name (2, Text50)"));
            Assert.Equal(table.Fields[2].Definition, Shown(editor));
            DoubleClick(form, Child(Child(table.Node, "Code"), "CheckCustomer"));
            Assert.Equal(table.Methods.Values.Single(p => p.Name == "CheckCustomer").Definition, Shown(editor));
            setupForm.Node.Expand();
            // The second control node shows the control held at UIControls[2], in the form's own
            // editor rather than the table's.
            DoubleClick(form, Child(setupForm.Node, "Controls").Nodes[1]);
            Assert.Equal(setupForm.UIControls[2].ControlText, Shown(setupForm.CodeEditorWindow));

            FATabStrip tabs = Tabs(form);
            // Closing an object's tab disposes its editor and clears the object's reference to it.
            CloseTab(tabs, table.TabPageControl);
            Assert.True(editor.IsDisposed);
            Assert.Null(table.CodeEditorWindow);
            // Left are the two fixed pages and the form's tab.
            Assert.Equal(new[] { "Compare", "Solutions Compare", "Sample Setup" }, Enumerable.Range(0, tabs.Items.Count).Select(i => tabs.Items[i].Title));
            // The two fixed pages stay.
            CloseTab(tabs, tabs.Items[0]);
            // Items[0] stayed, so Items[1] is still the second fixed page, and the count remains
            // 3.
            CloseTab(tabs, tabs.Items[1]);
            Assert.Equal(3, tabs.Items.Count);
        }

        [Fact]
        public void ObjectsList_ShowsTheSolutionsObjects_TheObjectMenuActsOnItsSelectedRows()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = OpenSolution(form, "List", "Table50000.txt", "Codeunit50001.txt");

            // The list opens on a new tab titled with the solution's name.
            MenuItem(form, "objectsListToolStripMenuItem").PerformClick();

            Assert.Equal("List Objects List", Tabs(form).SelectedItem.Title);
            DataGridView grid = OnSelectedTab<DataGridView>(form);
            // Rows are ordered codeunit before table, so row 1 is Table 50000.
            Assert.Equal(new[] { "Codeunit 50001", "Table 50000" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Type"].Value + " " + r.Cells["ID"].Value));
            // The current cell puts row 1 in the selection that View acts on.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            ContextMenuStrip menu = RightClick(grid, grid.GetRowDisplayRectangle(1, false).Location);
            MenuItem(menu.Items, "viewToolStripMenuItem").PerformClick();
            menu.Close();
            NavisionObject table = solution.Objects["Table000000050000"];
            Assert.Same(table.TabPageControl, Tabs(form).SelectedItem);
            Assert.Equal(table.ObjectText, Shown(table.CodeEditorWindow));

            // With every row selected, Delete removes both objects, their tree nodes and their
            // grid rows.
            grid.SelectAll();
            // The grid's menu is the same strip as before, so the earlier menu variable still
            // reaches its items.
            RightClick(grid, grid.GetRowDisplayRectangle(1, false).Location);
            MenuItem(menu.Items, "deleteToolStripMenuItem").PerformClick();
            menu.Close();
            Assert.Empty(solution.Objects);
            Assert.Empty(solution.TablesNode.Nodes);
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void CompareObjects_MarksTheChangedRows_CopiesApplyAndSaveChangesIntoTheDestination()
        {
            MainForm form = ShowMainForm();
            NavisionObject oldTable = OpenSolution(form, "Old", "Table50000.txt").Objects["Table000000050000"];
            // The two copies of Table 50000 differ only in their Version List line.
            NavisionObject newTable = OpenSolution(form, "New", text => text.Replace("Version List=S1.00;", "Version List=S1.01;"), "Table50000.txt").Objects["Table000000050000"];
            CodeEditorControl sourceCode = (CodeEditorControl)Ui.Get(form, "sourceCode");
            CodeEditorControl destCode = (CodeEditorControl)Ui.Get(form, "destCode");
            ListView diffList = (ListView)Ui.Get(form, "diffList");
            Tabs(form).SelectedItem = (FATabStripItem)Ui.Get(form, "comparisonPage");

            // Source and destination are set from the tree's context menu on each solution's table
            // node.
            ClickTreeMenu(form, oldTable.Node, "setAsSourceToolStripMenuItem");
            ClickTreeMenu(form, newTable.Node, "setAsDestinationToolStripMenuItem");
            MenuItem(form, "runObjectCompareButton").PerformClick();

            // Exactly one row has a non-white back colour; Single throws if the compare marks none
            // or several.
            ListViewItem changed = diffList.Items.Cast<ListViewItem>().Single(i => i.BackColor != Color.White);
            // Column 1 is the source line and column 2 the destination line; each keeps its
            // trailing CR.
            Assert.Equal(new[] { "    Version List=S1.00;\r", "    Version List=S1.01;\r" }, new[] { changed.SubItems[1].Text, changed.SubItems[2].Text });
            // Row 7 is the Version List line, highlighted in both editors when they are drawn.
            Assert.Equal(new[] { Color.Yellow, Color.Yellow }, new[] { sourceCode.Document[7].BackColor, destCode.Document[7].BackColor });
            // Row 6 is unchanged and keeps the empty colour.
            Assert.Equal(Color.Empty, sourceCode.Document[6].BackColor);

            // With focus on the first row, the next-change button moves focus to the marked row.
            diffList.FocusedItem = diffList.Items[0];
            MenuItem(form, "goToNextChangeButton").PerformClick();
            Assert.Same(changed, diffList.FocusedItem);

            // The changed row is selected before the two buttons are clicked; afterwards the
            // destination editor holds the source text.
            changed.Selected = true;
            MenuItem(form, "toolStripButton2").PerformClick();
            MenuItem(form, "toolStripButton5").PerformClick();
            Assert.Equal(sourceCode.Document.Text, destCode.Document.Text);

            // Saving writes the destination editor's text into the new table, so it carries S1.00
            // again and its node is marked changed.
            MenuItem(form, "btnSaveDestinationChanges").PerformClick();
            Assert.Equal(destCode.Document.Text, newTable.ObjectText);
            Assert.Contains("Version List=S1.00;", newTable.ObjectText);
            Assert.Equal("*Sample Customer (Table50000)", newTable.Node.Text);
        }

        [Fact]
        public void CompareSolutions_ListsMissingAndDifferentObjects_RefusesAMissingOrTheSameSolution()
        {
            MainForm form = ShowMainForm();
            // Before any compare, Clear has nothing to clear.
            MenuItem(form, "mniClearResults").PerformClick();
            NavisionSolution oldSolution = OpenSolution(form, "Old", "Table50000.txt", "Codeunit50001.txt");
            // Only Table 50000 gets the new version; Codeunit 50001 stays the same in both
            // solutions, and the combined file's objects exist only in the new one.
            NavisionSolution newSolution = OpenSolution(form, "New", text => text.StartsWith("OBJECT Table 50000") ? text.Replace("Version List=S1.00;", "Version List=S1.01;") : text,
                "Table50000.txt", "Codeunit50001.txt", "Combined50010-50012.txt");
            ToolStripComboBox source = (ToolStripComboBox)Ui.Get(form, "sourceSolutionCombo");
            ToolStripComboBox destination = (ToolStripComboBox)Ui.Get(form, "destSolutionCombo");
            DataGridView grid = (DataGridView)Ui.Get(form, "dataGridView1");
            // Each row renders as source type and number, destination type and number, then the
            // difference.
            Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Format("{0}{1} {2}{3} {4}",
                r.Cells["Source Object Type"].Value, r.Cells["Source Object No."].Value, r.Cells["Destination Object Type"].Value,
                r.Cells["Destination Object No."].Value, r.Cells["Difference"].Value)).ToArray();

            // With only the source chosen, the compare refuses; the message box handler is set
            // before the click that shows the box.
            source.SelectedItem = oldSolution;
            Func<string> shown = Ui.AnswerMessageBox("OK");
            MenuItem(form, "btnRunSolutionCompare").PerformClick();
            Assert.Equal("You have to specify source and destination solutions first.", shown());
            // Choosing the same solution on both sides is refused as well.
            destination.SelectedItem = oldSolution;
            shown = Ui.AnswerMessageBox("OK");
            MenuItem(form, "btnRunSolutionCompare").PerformClick();
            Assert.Equal("You cannot compare solution with itself.", shown());

            destination.SelectedItem = newSolution;
            MenuItem(form, "btnRunSolutionCompare").PerformClick();
            // Unchanged objects are left out, and objects found only in the new solution show 0 on
            // the source side.
            Assert.Equal(new[] { "0 Codeunit50011 NotExistsInSource", "0 Form50012 NotExistsInSource", "Table50000 Table50000 HasDifference", "0 Table50010 NotExistsInSource" }, rows());
            MenuItem(form, "showAllObjectsButton").PerformClick();
            // Show all adds the unchanged codeunit, which comes first in the order.
            Assert.Equal("Codeunit50001 Codeunit50001 NoChange", rows()[0]);
        }

        [Fact]
        public void ShowDependencies_AddsADependenciesNodeAndATabListingTheLines()
        {
            MainForm form = ShowMainForm();
            // Lines 65 and 67 run a form by name and a report by number.
            NavisionSolution solution = OpenSolution(form, "Dependencies", text => text.Replace("IF Setup.FIND('-') THEN", "IF FORM.RUNMODAL(FORM::\"Sample Setup\",Setup) = ACTION::LookupOK THEN").Replace("EXIT('');", "REPORT.RUN(50003);"), "Table50000.txt", "Combined50010-50012.txt");
            NavisionObject table = solution.Objects["Table000000050000"];

            // Runs Show Dependencies from the table node's context menu.
            ClickTreeMenu(form, table.Node, "showDependenciesToolStripMenuItem");

            // The new Dependencies node is inserted as the table node's first child.
            TreeNode dependencies = table.Node.Nodes[0];
            Assert.Equal("Dependencies", dependencies.Text);
            // Objects the solution holds appear with their captions; others appear by type and
            // number, or by quoted name where the code names them.
            Assert.Equal(new[] { "Form50002", "Sample Setup (Form50012)", "Report50003", "Table \"Cust. Ledger Entry\"", "Table \"Customer\"", "Table18", "Sample Setup (Table50010)" }, dependencies.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Dependency Details for [Table50000 Sample Customer]", Tabs(form).SelectedItem.Title);
            ListView list = OnSelectedTab<ListView>(form);
            // Column 1 holds the line number of each referencing line.
            Assert.Equal(new[] { "19", "20", "65", "67", "37", "34", "52", "53" }, Texts(list, 1));
            Assert.Equal(new[] { "Sample Setup", "      Setup@1002 : Record 50010;" }, new[] { list.Items[7].Text, list.Items[7].SubItems[2].Text });
        }

        [Fact]
        public void WhereUsed_ListsTheUsingLines_SaveChangesWritesAnEditedTextBack()
        {
            MainForm form = ShowMainForm();
            // The codeunit's EXIT now names the table through DATABASE::, which adds one more use
            // of it.
            NavisionSolution solution = OpenSolution(form, "WhereUsed", text => text.Replace("EXIT(Counter);", "EXIT(DATABASE::\"Sample Customer\");"), "Table50000.txt", "Codeunit50001.txt", "P2_xmlport_sourcetable_last.txt");
            NavisionObject codeunit = solution.Objects["Codeunit000000050001"], table = solution.Objects["Table000000050000"];

            ClickTreeMenu(form, table.Node, "whereObjectIsUsedToolStripMenuItem");

            Assert.Equal("Where object [Table50000 Sample Customer] is used", Tabs(form).SelectedItem.Title);
            ListView list = OnSelectedTab<ListView>(form);
            // Line numbers are zero-padded to five digits.
            Assert.Equal(new[] { "00012", "00021", "00026", "00042", "00045", "00018" }, Texts(list, 1));
            Assert.Equal(new[] { "Sample Customer Mgt.", "    TableNo=50000;" }, new[] { list.Items[0].Text, list.Items[0].SubItems[2].Text });
            // Rows are grouped by the type of the using object: codeunit lines first, the
            // XMLport's line last.
            Assert.Equal(new[] { "Codeunit", "XMLport" }, new[] { list.Items[0].Group.Name, list.Items[5].Group.Name });
            // Until an edit there is nothing to save; the table's own text is shown and saved into it.
            ToolStripButton save = OnSelectedTab<ToolStrip>(form).Items.OfType<ToolStripButton>().Single();
            Assert.False(save.Enabled);
            // The tab's editor shows the table's own text; typing V at its start enables save, and
            // saving puts V in front of the table's text.
            Type(OnSelectedTab<CodeEditorControl>(form), "V");
            save.PerformClick();
            Assert.StartsWith("VOBJECT Table 50000", table.ObjectText);

            // Calling the list's double-click handler directly, with the list as sender, opens the
            // selected row's object in the tab's editor.
            list.Items[0].Selected = true;
            Ui.Call(OnSelectedTab<ViewObjectUsageControl>(form), "dependencyDetailsList_DoubleClick", list, EventArgs.Empty);
            CodeEditorControl editor = OnSelectedTab<CodeEditorControl>(form);
            Assert.Equal(codeunit.ObjectText, Shown(editor));
            Assert.True(editor.Document[11].Breakpoint);
            // Switching objects disables save again until the next edit.
            Assert.False(save.Enabled);
            Type(editor, "W");
            save.PerformClick();
            // The caret sits on the used line, so W lands at the start of its text and is saved
            // into the codeunit, which is then marked changed.
            Assert.Contains("\nW    TableNo=50000;", codeunit.ObjectText);
            Assert.Equal("*Sample Customer Mgt. (Codeunit50001)", codeunit.Node.Text);
        }

        [Fact]
        public void PreviewObject_IsOfferedForAFormSelectedAfterATable_AndShowsItsControls()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = OpenSolution(form, "Preview", "Combined50010-50012.txt");
            TreeNode setupForm = solution.Objects["Form000000050012"].Node;

            // Selecting the table first and the form second is what makes Preview visible on the
            // form's menu.
            Select(form, solution.Objects["Table000000050010"].Node);
            Select(form, setupForm);
            ContextMenuStrip menu = RightClick(setupForm.TreeView, setupForm.Bounds.Location);
            ToolStripItem preview = MenuItem(menu.Items, "previewObjectToolStripMenuItem");
            Assert.True(preview.Visible);
            Form previewForm = null;
            int controls = -1;
            // Registered before the click; the handler records the preview window and its control
            // count, then closes it.
            Ui.OnNextForm(f => f.Text == "Sample Setup", f =>
            {
                previewForm = f;
                controls = f.Controls.Count;
                f.Close();
            });
            preview.PerformClick();
            menu.Close();
            // The preview of Form 50012 has two top-level controls.
            Assert.Equal(2, controls);
            Assert.True(previewForm.IsDisposed);
        }

        [Fact]
        public void FieldsList_ShowsAGridOfTheFields_AndTheSelectedFieldsDefinition()
        {
            MainForm form = ShowMainForm();
            NavisionObject table = OpenSolution(form, "Fields", "Table50000.txt").Objects["Table000000050000"];

            ClickTreeMenu(form, table.Node, "fieldsListToolStripMenuItem");

            Assert.Equal("Table 50000 \"Sample Customer\" Fields", Tabs(form).SelectedItem.Title);
            DataGridView grid = OnSelectedTab<DataGridView>(form);
            // One row per field, in field order.
            Assert.Equal(new object[] { "No.", "Name", "Search Name", "Customer No.", "Balance", "Blocked" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FieldName"].Value));

            // Moving the current cell to row 1, the Name field, shows field 2's definition in the
            // tab's editor.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Assert.Equal(table.Fields[2].Definition, Shown(OnSelectedTab<CodeEditorControl>(form)));
        }

        [Fact]
        public void Finder_ListsTheLinesCallingFind()
        {
            MainForm form = ShowMainForm();
            NavisionSolution solution = OpenSolution(form, "Finder", "Table50000.txt", "Combined50010-50012.txt");

            // Runs the FIND analyzer from the table node's context menu.
            ClickTreeMenu(form, solution.Objects["Table000000050000"].Node, "fINDerToolStripMenuItem");

            Assert.Equal("Analyzer Output", Tabs(form).SelectedItem.Title);
            ListView list = OnSelectedTab<ListView>(form);
            Assert.Equal(new[] { "Table50000 Sample Customer", "Table50000 Sample Customer" }, Texts(list, 0));
            // Column 1 holds line numbers without padding, unlike the find and where-used lists.
            Assert.Equal(new[] { "58", "65" }, Texts(list, 1));
            Assert.Equal(new[] { "IF Cust.FINDFIRST THEN", "IF Setup.FIND('-') THEN" }, Texts(list, 2));
            // Cust is a Record 18, which the solution does not hold.
            Assert.Equal(new[] { "", "Table50010 Sample Setup" }, Texts(list, 3));
        }

        [Fact]
        public void FindTextInSolution_ListsEveryLineHoldingTheText_AnEmptyTextDoesNothing()
        {
            MainForm form = ShowMainForm();
            OpenSolution(form, "Find", "Table50000.txt", "Codeunit50001.txt", "Combined50010-50012.txt");
            FATabStrip tabs = Tabs(form);

            // Searches the objects of all three files for lines holding Setup.GET.
            FindText(form, "Setup.GET");

            Assert.Equal("Find \"Setup.GET\"", tabs.SelectedItem.Title);
            ListView list = OnSelectedTab<ListView>(form);
            Assert.Equal(new[] { "Sample Customer Mgt.", "Sample Setup Mgt." }, Texts(list, 0));
            // Zero-padded line numbers, one matching line per object.
            Assert.Equal(new[] { "00047", "00026" }, Texts(list, 1));
            Assert.Equal(new[] { "      Setup.GET;", "      Setup.GET;" }, Texts(list, 2));

            // An empty text opens no result tab, so the tab count stays the same.
            int count = tabs.Items.Count;
            FindText(form, "");
            Assert.Equal(count, tabs.Items.Count);
        }

        /// <summary>
        /// Solution > Find text in solution, typing the text into the box that asks for it.
        /// </summary>
        private static void FindText(MainForm form, string text)
        {
            // Matches only a plain Form with this title, not a subclass; its first text box gets
            // the text and OK is clicked.
            Ui.OnNextForm(f => f.GetType() == typeof(Form) && f.Text == "Find text in solution", f =>
            {
                Ui.Find<TextBox>(f, t => true).Text = text;
                Ui.Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            // The handler above was registered first because this click does not return while the
            // box is open.
            MenuItem(form, "findTextInSolutionToolStripMenuItem").PerformClick();
        }
    }
}
