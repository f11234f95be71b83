/*
 * Runs the main window. Each opened solution gets a navigation page with its own object tree, and
 * object sections open in reused editor tabs. Two editors are compared line by line through the
 * DifferenceEngine, and two whole solutions are compared object by object into a filtered grid.
 * Most handlers share the solutions dictionary, currentSolution (set through CurrentSolution) and
 * the two diff maps. ShowCompareResults fills the diff maps, which CompareCode_RenderRow then
 * reads to paint rows, and the context menu handlers read the object that ObjectsTree_AfterSelect
 * stored in the menu Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DifferenceEngine;
using NavisionIDE.Tools;
using Equin.ApplicationFramework;
using FarsiLibrary.Win;
using Fireball.Windows.Forms;

namespace NavisionIDE
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The setter switches the tree context menu items together with their File and Solution
        /// menu twins, so the two stay in step. Assigning null turns all of them off, and the
        /// constructor does that so the program starts with nothing enabled. The window title is
        /// not touched here, so callers that change the solution set Text themselves.
        /// </summary>
        public NavisionSolution CurrentSolution
        {
            get
            {
                return currentSolution;
            }
            set
            {
                currentSolution = value;
                if (currentSolution != null)
                {
                    this.loadObjectsToolStripMenuItem.Enabled = true;
                    this.importObjectsMenuItem.Enabled = true;
                    this.objectsListToolStripMenuItem.Enabled = true;
                    this.findTextInSolutionToolStripMenuItem.Enabled = true;

                    this.backupToolStripMenuItem.Enabled = true;
                    this.restoreToolStripMenuItem.Enabled = true;

                    this.toolStripMenuItem8.Enabled = true;
                    this.toolStripMenuItem9.Enabled = true;
                    this.toolStripMenuItem5.Enabled = true;
                    this.toolStripMenuItem10.Enabled = true;
                    this.closeSolutionToolStripMenuItem.Enabled = true;
                    this.saveSolutionToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.loadObjectsToolStripMenuItem.Enabled = false;
                    this.importObjectsMenuItem.Enabled = false;
                    this.objectsListToolStripMenuItem.Enabled = false;
                    this.findTextInSolutionToolStripMenuItem.Enabled = false;

                    this.backupToolStripMenuItem.Enabled = false;
                    this.restoreToolStripMenuItem.Enabled = false;

                    this.toolStripMenuItem8.Enabled = false;
                    this.toolStripMenuItem9.Enabled = false;
                    this.toolStripMenuItem5.Enabled = false;
                    this.toolStripMenuItem10.Enabled = false;
                    this.closeSolutionToolStripMenuItem.Enabled = false;
                    this.saveSolutionToolStripMenuItem.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Open solutions keyed by SolutionName. InitSolution adds entries with Add, which throws
        /// on a repeated key, so OpenSolution, LoadExistingSolution and recentProjectMenuItem_Click
        /// check the name before loading. CloseCurrentSolution removes the entry.
        /// </summary>
        private Dictionary<string, NavisionSolution> solutions = new Dictionary<string, NavisionSolution>();

        private NavisionSolution currentSolution = null;
        /// <summary>
        /// Last navigation page built by InitSolution; each new solution overwrites it. Pages are
        /// found again later through SolutionTree.Parent, not through this field.
        /// </summary>
        private NavigationPanePageEx page;
        /// <summary>
        /// User settings read here are RecentProjects, UseQuickLoad, AnalyseDependenciesOnOpen and
        /// TextEncoding. RecentProjects is written back with Save whenever it changes.
        /// </summary>
        private Properties.Settings settings = new Properties.Settings();

        /// <summary>
        /// Diff precision passed to every ProcessDiff call in RunCompare, CompareSolutions and
        /// CompareObjects. compareQualityCombo_SelectedIndexChanged replaces this starting value
        /// once the form loads.
        /// </summary>
        DiffEngineLevel _level = DiffEngineLevel.SlowPerfect;

        /// <summary>
        /// Written to ListViewItemEx.ChangeType when a result row has been copied across, so the
        /// row no longer carries the engine's status. ApplyDiffListChanges reads only the cell
        /// texts, not these values.
        /// </summary>
        private const DiffResultSpanStatus CopiedToDestinationStatus = (DiffResultSpanStatus)4;
        private const DiffResultSpanStatus CopiedToSourceStatus = (DiffResultSpanStatus)5;

        /// <summary>
        /// Zero-based line indices of the source editor that differ from the destination, filled by
        /// ShowCompareResults from DeleteSource and Replace spans. CompareCode_RenderRow only tests
        /// the keys, to paint rows yellow. RunCompare clears both maps before each run so old
        /// highlights do not survive.
        /// </summary>
        private Dictionary<int, DiffResultSpanStatus> sourceUpdates = new Dictionary<int, DiffResultSpanStatus>();
        /// <summary>
        /// Same for the destination editor, filled from AddDestination and Replace spans.
        /// </summary>
        private Dictionary<int, DiffResultSpanStatus> destUpdates = new Dictionary<int, DiffResultSpanStatus>();

        /// <summary>
        /// Object whose full text sits in the source pane, set only when the Text section or the
        /// whole object is loaded. btnSaveSourceChanges_Click writes the pane back into it, and a
        /// null value makes that button do nothing.
        /// </summary>
        private NavisionObject compareSource = null;
        private NavisionObject compareDestination = null;

        /// <summary>
        /// Rows of the last solution comparison, keyed by a running number that starts at 1.
        /// CompareSolutions and mniClearResults_Click clear it.
        /// </summary>
        private Dictionary<int, SolutionsDiff> solutionsDiffList = new Dictionary<int, SolutionsDiff>();

        /// <summary>
        /// Builds the designer controls, points both comparison editors at the syntax file, and
        /// starts with no solution so the solution commands begin disabled.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Mono sizes the top tool strip panel for one row, which hides the menu under the toolbar.
            this.toolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, appMenu.Height + toolStrip1.Height);
            // The syntax file is looked up in the executable's folder and joined with a backslash,
            // so it has to ship next to the program.
            sourceCode.Document.SyntaxFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn";
            destCode.Document.SyntaxFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn";

            CurrentSolution = null;

            // The source pane accepts drops and stays editable. An object dragged from a tree can
            // be loaded here and edited before saving with btnSaveSourceChanges.
            this.sourceCode.AllowDrop = true;
            this.sourceCode.ReadOnly = false;
        }

        /// <summary>
        /// Handles a Recent Solutions entry whose Tag holds the full project file path. The file
        /// name without extension is compared with the open solution names. On a match the message
        /// box is shown and that solution becomes current instead of being loaded a second time;
        /// otherwise the file is loaded.
        /// </summary>
        void recentProjectMenuItem_Click(object sender, EventArgs e)
        {
            string projectFileName = ((ToolStripMenuItem)sender).Tag as string;
            string projectName = Path.GetFileNameWithoutExtension(projectFileName);
            if (solutions.ContainsKey(projectName))
            {
                MessageBox.Show("Solution already opened", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                CurrentSolution = solutions[projectName];
                this.Text = string.Format("Navision IDE [{0}]", currentSolution.SolutionName);
            }
            else
                LoadExistingSolution(projectFileName);
        }

        /// <summary>
        /// Adds a project path to the saved recent list and to the menu, unless the saved list
        /// already holds it. The menu is capped by removing the oldest item when more than 10 are
        /// present: with 11 items one is removed and the new one added, leaving 11. The saved
        /// collection itself is not trimmed.
        /// </summary>
        void SaveToRecent(string projectFileName)
        {
            if (settings.RecentProjects == null)
            {
                settings.RecentProjects = new StringCollection();
            }
            if (!settings.RecentProjects.Contains(projectFileName))
            {
                settings.RecentProjects.Add(projectFileName);
                settings.Save();
                if (recentSolutionsToolStripMenuItem.DropDownItems.Count > 10)
                {
                    recentSolutionsToolStripMenuItem.DropDownItems.RemoveAt(0);
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(projectFileName));
                menuItem.Click += new EventHandler(recentProjectMenuItem_Click);
                menuItem.Tag = projectFileName;
                recentSolutionsToolStripMenuItem.DropDownItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Takes a path off the saved recent list. The menu item built at load stays in Recent
        /// Solutions until the next start, when MainForm_Load rebuilds the menu from the settings.
        /// </summary>
        void RemoveFromRecent(string projectFileName)
        {
            if (settings.RecentProjects != null && settings.RecentProjects.Count > 0)
            {
                settings.RecentProjects.Remove(projectFileName);
                settings.Save();
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            OpenSolution();
        }

        /// <summary>
        /// Lets the user pick a .navision file. The name check here uses the file name without
        /// extension, and LoadExistingSolution checks again against the SolutionName stored in the
        /// file. InitSolution already calls SaveToRecent with ProjectFileName, so the later call
        /// adds nothing when that equals the chosen path.
        /// </summary>
        void OpenSolution()
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                string projectFileName = openFileDialog2.FileName;
                string projectName = Path.GetFileNameWithoutExtension(projectFileName);
                if (solutions.ContainsKey(projectName))
                {
                    MessageBox.Show("Solution already opened","Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                LoadExistingSolution(projectFileName);
                SaveToRecent(projectFileName);
            }
        }

        /// <summary>
        /// Opens the text of whatever the double-clicked node belongs to, and root nodes are
        /// ignored. Field nodes, procedure nodes (whose parent is an object or a field) and control
        /// nodes are mapped to their owning object. Nodes with any other Tag end here.
        /// </summary>
        private void ObjectsTree_DoubleClick(object sender, EventArgs e)
        {
            TreeView tree = sender as TreeView;
            TreeNode node = tree.SelectedNode;
            if (node.Parent == null)
            {
                return;
            }
            NavisionObject obj = null;
            if (node.Tag is NavisionObject)
            {
                obj = (NavisionObject)node.Tag;
            }
            if (node.Tag is NavisionField)
            {
                obj = ((NavisionField)node.Tag).ParentObject;
            }
            if (node.Tag is NavisionProcedure)
            {
                NavisionProcedure proc = node.Tag as NavisionProcedure;
                if (proc.ParentObject is NavisionObject) {
                    obj = proc.ParentObject as NavisionObject;
                }
                else if (proc.ParentObject is NavisionField)
                {
                    obj = (proc.ParentObject as NavisionField).ParentObject;
                }
            }
            if (node.Tag is NavisionControl)
            {
                obj = ((NavisionControl)node.Tag).Owner;
            }
            if (obj == null)
            {
                return;
            }
            // Quick-loaded objects hold only raw text. They are parsed now, marked Full and get
            // their tree node rebuilt, and HasChanges is then reset so this parse is not taken for
            // a user edit. The tree is refreshed to show the new child nodes.
            if (obj.LoadStatus == ObjectLoadStatus.Quick)
            {
                obj.ParseObjectText();
                obj.LoadStatus = ObjectLoadStatus.Full;
                obj.AssignTreeNode(node);
                obj.HasChanges = false;
                obj.Node.TreeView.Refresh();
            }
            // The Dependencies node added by ShowObjectDependencies carries the object itself in
            // its Tag, which ShowDependenciesPage needs. Every other node opens in the object's
            // editor tab.
            if (node.Text == "Dependencies") {
                ShowDependenciesPage(node);
            }
            else
                OpenNavisionObjectText(node, obj);
        }

        /// <summary>
        /// Builds a new tab on every call, even when one for the same object is already open,
        /// filled from the object's current Dependencies. The tab is tied to the object's solution,
        /// so selecting it brings that solution's page forward.
        /// </summary>
        void ShowDependenciesPage(TreeNode node)
        {
            TabPageEx tpe = new TabPageEx();
            ViewDependencyDetailsControl dtl = new ViewDependencyDetailsControl();
            dtl.Dock = DockStyle.Fill;
            dtl.SetSyntaxFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn");
            NavisionObject obj = node.Tag as NavisionObject;
            tpe.NavisionSolution = obj.BelongsToSolution;
            tpe.Title = string.Format("Dependency Details for [{0} {1}]", obj.ShortObjectKey, obj.ObjectName);
            dtl.SetNavisionObject(obj);
            dtl.SetDependencies(obj.Dependencies);
            tpe.Controls.Add(dtl);
            this.faTabStrip1.Items.Add(tpe);
            this.faTabStrip1.SelectedItem = tpe;
        }

        /// <summary>
        /// Shows one section of an object in the object's own editor tab and returns that editor. A
        /// null node means the whole object, reached through the object's tree node. One editor per
        /// object is kept in CodeEditorWindow and reused for every section, and SelectedSection
        /// records which section it shows so CodeEditorTextChanged knows where to write edits.
        /// </summary>
        CodeEditorControl OpenNavisionObjectText(TreeNode node, NavisionObject no)
        {
            if (node == null)
            {
                node = no.Node;
            }
            // A field or procedure node overrides the passed object. Triggers can hang off a
            // field, a control or the object, while other procedures belong directly to the
            // object.
            if (node.Tag is NavisionField)
            {
                no = ((NavisionField)node.Tag).ParentObject;
            }
            if (node.Tag is NavisionProcedure)
            {
                NavisionProcedure proc = node.Tag as NavisionProcedure;
                if (proc.IsTrigger)
                {
                    if (proc.ParentObject is NavisionField)
                    {
                        no = (proc.ParentObject as NavisionField).ParentObject;
                    }
                    else if (proc.ParentObject is NavisionControl)
                    {
                        no = (proc.ParentObject as NavisionControl).Owner;
                    }
                    else if (proc.ParentObject is NavisionObject)
                    {
                        no = proc.ParentObject as NavisionObject;
                    }
                }
                else
                {
                    no = proc.ParentObject as NavisionObject;
                }
            }

            CodeEditorControl ed;
            // A new editor and tab are built when none exists or the old editor is being disposed.
            // faTabStrip1_TabStripItemClosing disposes the editor and nulls this reference, so
            // reopening after a close comes through here.
            if (no.CodeEditorWindow == null || no.CodeEditorWindow.Disposing)
            {
                ed = new CodeEditorControl();
                ed.SuspendLayout();
                // The editor's Tag and the object's CodeEditorWindow point at each other.
                // CodeEditorTextChanged uses the Tag to find the object from the sender.
                no.CodeEditorWindow = ed;
                ed.Dock = DockStyle.Fill;
                ed.FontName = "Consolas";
                no.CodeEditorWindow.TextChanged += CodeEditorTextChanged;
                ed.FontSize = 9;
                ed.Document.SyntaxFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn";
                ed.Tag = no;
                ed.TextChanged += CodeEditorTextChanged;

                TabPageEx tpx = new TabPageEx();
                tpx.Title = no.ObjectName;
                tpx.NavisionObject = no;
                no.TabPageControl = tpx;
                
                Ascend.Windows.Forms.GradientCaption
                    caption = new Ascend.Windows.Forms.GradientCaption();
                caption.Text = string.Format("{0} {1}: {2}", no.ObjectType, no.ObjectID, no.ObjectName);
                caption.Dock = DockStyle.Top;
                caption.AntiAlias = true;
                caption.Border = new Ascend.Border(2);
                caption.BorderColor = new Ascend.BorderColor(Color.Navy);
                caption.Dock = DockStyle.Top;
                caption.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));

                tpx.Controls.Add(caption);
                // Docking is applied from the back of the z-order. The caption sent to the back
                // takes the top strip first, and the editor brought to the front fills what is
                // left.
                caption.SendToBack();

                tpx.Controls.Add(ed);
                // RelatedNode lets a later tab switch reselect this node in the tree.
                tpx.RelatedNode = node;
                tpx.NavisionSolution = no.BelongsToSolution;
                ed.BringToFront();

                this.faTabStrip1.Items.Add(tpx);
                ed.ResumeLayout();
                this.faTabStrip1.SelectedItem = tpx;
            }
            else
            {
                ed = no.CodeEditorWindow;
            }
            
            // New and reused editors both pass through here. Clicking a node of an object that is
            // already open switches to its tab and reloads the section.
            this.faTabStrip1.SelectedItem = no.TabPageControl;
            ed.Focus();
            ed.DataBindings.Clear();
            // Sections open read-only by default; only the Text section and the whole-object view
            // below turn editing back on.
            ed.ReadOnly = true;
            if (no != null)
            {
                no.SelectedSection = node.Text;
                // Suspend marks the object so CodeEditorTextChanged ignores the TextChanged events
                // raised by the text assignments below. Resume after the switch turns write-back
                // on again.
                no.Suspend();
            }
            ed.SuspendLayout();
            // Case labels are the fixed section titles of the object tree. A node title with no
            // case here falls to default and is handled by its Tag type.
            switch (node.Text)
            {
                case "Object Properties":
                    ed.Document.Text = no.ObjectPropertiesText;
                    break;
                case "Properties":
                    ed.Document.Text = no.PropertiesText;
                    break;
                case "Fields":
                    ed.Document.Text = no.FieldsText;
                    break;

                case "Code":
                    ed.Document.Text = no.CodeText;
                    break;
                case "Keys":
                    ed.Document.Text = no.KeysText;
                    break;
                case "Text":
                    ed.Document.Text = no.ObjectText.ToString();
                    ed.ReadOnly = false;
                    break;
                case "Controls":
                    ed.Document.Text = no.ControlsText;
                    break;
                case "Documentation":
                    ed.Document.Text = no.Documentation;
                    break;
                case "Dataitems":
                    ed.Document.Text = no.DataItemsText;
                    break;
                case "Sections":
                    ed.Document.Text = no.SectionsText;
                    break;
                // Field and procedure nodes show their Definition and control nodes show their
                // ControlText, all read-only. A node tagged with the whole object shows its full
                // text and can be edited.
                default:
                    if (node.Tag is NavisionField)
                        ed.Document.Text = ((NavisionField)node.Tag).Definition;
                    if (node.Tag is NavisionProcedure)
                        ed.Document.Text = ((NavisionProcedure)node.Tag).Definition;
                    if (node.Tag is NavisionObject)
                    {
                        ed.Document.Text = ((NavisionObject)node.Tag).ObjectText;
                        ed.ReadOnly = false;
                        // The whole-object view edits the same text as the "Text" section.
                        no.SelectedSection = "Text";
                    }
                    if (node.Tag is NavisionControl)
                        ed.Document.Text = ((NavisionControl)node.Tag).ControlText;

                    break;
            }
            if (no != null)
            {
                no.Resume();
            }
            ed.ResumeLayout();
            ed.ScrollIntoView(0);
            return ed;
        }

        /// <summary>
        /// Shows the new-solution dialog and builds a file system solution from the chosen folder
        /// and name; the Database type throws NotImplementedException. InitSolution registers the
        /// new solution, and it is offered in both solution comparison combos.
        /// </summary>
        void StartNewSolution()
        {
            SolutionProperties sol = new SolutionProperties();
            sol.InitNewSolution();
            if (sol.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                NavisionSolution solution = null;
                switch (sol.SolutionType)
                {
                    case "FileSystem":
                        solution = NavisionSolution.CreateFileSystemSolution(sol.SolutionFolder, sol.SolutionName);
                        break;
                    case "Database":
                        throw new NotImplementedException();
                }
                InitSolution(solution);
                sourceSolutionCombo.Items.Add(solution);
                destSolutionCombo.Items.Add(solution);
            }
            // Close and Dispose run whether the dialog was confirmed or cancelled.
            sol.Close();
            sol.Dispose();
        }

        /// <summary>
        /// Loads a saved solution file. A missing file and a solution whose stored name is already
        /// open are both ignored without a message, so nothing is added twice to the combos or the
        /// dictionary.
        /// </summary>
        void LoadExistingSolution(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                NavisionSolution solution = NavisionSolution.LoadSolution(fileName);
                if (solutions.ContainsKey(solution.SolutionName))
                {
                    return;
                }
                InitSolution(solution);
                sourceSolutionCombo.Items.Add(solution);
                destSolutionCombo.Items.Add(solution);
            }
        }

        /// <summary>
        /// Builds the navigation page and TreeView for a solution, registers it and makes it
        /// current. The tree is stored in solution.SolutionTree and its Parent is the page, which
        /// is how CloseCurrentSolution and the tab handlers find the page later. The order matters:
        /// nodes are created before Nodes[0] is selected, the solution enters the dictionary before
        /// its objects load, and CurrentSolution is set before the title reads currentSolution.
        /// </summary>
        void InitSolution(NavisionSolution solution)
        {
            page = new NavigationPanePageEx();
            solutionNavigator.NavigationPages.AddRange(new Ascend.Windows.Forms.NavigationPanePage[] { this.page });
            page.AutoScroll = true;
            page.Image = this.images.Images[0];
            page.ImageKey = null;
            page.Key = solution.SolutionName;
            // The suffix is the count before this solution is added, so the first page is named
            // navigationPanePage0 and the second navigationPanePage1.
            page.Name = "navigationPanePage" + solutions.Count.ToString();
            page.TabIndex = 0;
            page.Text = solution.SolutionName;
            page.ToolTipText = null;
            page.NavisionSolution = solution;
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;

            tree.AllowDrop = false;
            tree.DoubleClick += new EventHandler(ObjectsTree_DoubleClick);
            tree.AfterSelect += new TreeViewEventHandler(ObjectsTree_AfterSelect);
            tree.BeforeExpand += new TreeViewCancelEventHandler(ObjectsTree_BeforeExpand);

            // Every tree shares solutionsTreeMenu, and ObjectsTree_AfterSelect replaces its items
            // on each selection.
            tree.ContextMenuStrip = this.solutionsTreeMenu;
            tree.MouseDown += new MouseEventHandler(ObjectsTree_MouseDown);
            tree.ItemDrag += new ItemDragEventHandler(ObjectsTree_ItemDrag);
            page.Controls.Add(tree);
            solution.SolutionTree = tree;
            
            solution.InitTreeNodes();
            solutionNavigator.Reset();
            solutionNavigator.EnableNavigationPage(page.Key);
            solutionNavigator.SelectNavigationPage(page);
            
            solutions.Add(solution.SolutionName, solution);
            // Relies on InitTreeNodes having created at least one root node.
            tree.SelectedNode = tree.Nodes[0];
            tree.ResumeLayout(true);
            // With UseQuickLoad set, objects stay Quick until something parses them on demand, as
            // the double-click, expand and menu handlers do.
            solution.LoadSolutionObjects(settings.UseQuickLoad);
            CurrentSolution = solution;
            this.Text = string.Format("Navision IDE [{0}]", currentSolution.SolutionName);
            // With AnalyseDependenciesOnOpen set, every object is parsed and gets a Dependencies
            // node now, and no tab is opened.
            if (settings.AnalyseDependenciesOnOpen)
            {
                foreach (NavisionObject no in solution.Objects.Values)
                {
                    ShowObjectDependencies(no, false);
                }
            }
            SaveToRecent(solution.ProjectFileName);
        }

        /// <summary>
        /// Left and middle presses select the node under the pointer at once, so a drag or
        /// double-click acts on that node. Right presses return early and keep the selection, so
        /// the context menu acts on the node selected last.
        /// </summary>
        void ObjectsTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            TreeView tv = (TreeView)sender;
            TreeNode node = tv.GetNodeAt(e.X,e.Y);
            if (node == null)
            {
                return;
            }
            tv.SelectedNode = node;
        }

        /// <summary>
        /// For object nodes pressed with any button but the right, starts a copy drag that carries
        /// the NavisionObject itself. The comparison panes accept exactly this data type in their
        /// DragOver handlers.
        /// </summary>
        void ObjectsTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = (TreeNode)e.Item;
            if (e.Button != MouseButtons.Right && node.Tag != null && node.Tag is NavisionObject)
            {
                NavisionObject no = node.Tag as NavisionObject;
                node.TreeView.DoDragDrop(no, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Parses a quick-loaded object as its node opens, so the section, field and procedure
        /// children exist before they are shown.
        /// </summary>
        void ObjectsTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is NavisionObject)
            {
                NavisionObject obj = (NavisionObject)e.Node.Tag;
                if (obj.LoadStatus == ObjectLoadStatus.Quick)
                {
                    obj.ParseObjectText();
                    obj.AssignTreeNode(e.Node);
                }
            }
        }


        /// <summary>
        /// Rebuilds the tree's context menu for the new selection. That menu is solutionsTreeMenu,
        /// so its items are wiped each time. For object, field and procedure nodes the Tag is
        /// stored on both menus and a clone of objectContextMenuStrip fills it; other nodes leave
        /// it empty. Item handlers later read Tag from the menu that owns the clicked item.
        /// </summary>
        void ObjectsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView tv = sender as TreeView;
            if (tv.ContextMenuStrip != null)
            {
                ContextMenuStrip cs = tv.ContextMenuStrip;
                cs.Items.Clear();
                this.objectContextMenuStrip.Tag = null;
                if (e.Node.Tag is NavisionObject || e.Node.Tag is NavisionField || e.Node.Tag is NavisionProcedure)
                {
                    this.solutionsTreeMenu.Tag = e.Node.Tag;
                    // Preview Object is shown for Form objects and for every field or procedure
                    // node, and Fields List only for Table objects. Both are set on the template
                    // before it is cloned.
                    this.previewObjectToolStripMenuItem.Visible = false;
                    if (e.Node.Tag is NavisionObject && ((NavisionObject)e.Node.Tag).ObjectType == "Form")
                    {
                        this.previewObjectToolStripMenuItem.Visible = true;
                    }
                    if (e.Node.Tag is NavisionProcedure) 
                    {
                        this.previewObjectToolStripMenuItem.Visible = true;
                    }
                    if (e.Node.Tag is NavisionField)
                    {
                        this.previewObjectToolStripMenuItem.Visible = true;
                    }
                    if (e.Node.Tag is NavisionObject && ((NavisionObject)e.Node.Tag).ObjectType == "Table")
                    {
                        this.fieldsListToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        this.fieldsListToolStripMenuItem.Visible = false;
                    }
                    this.objectContextMenuStrip.Tag = e.Node.Tag;
                    MenuManager.CloneMenuStrip(this.objectContextMenuStrip, cs);
                }
            }
        }

        private void createNewSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartNewSolution();
        }

        private void loadObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportObjectsWithPreview();
        }


        /// <summary>
        /// Diffs the lines currently in the two editors, not the objects' stored text, so unsaved
        /// edits in either pane count. The maps and result list are cleared first,
        /// ShowCompareResults rebuilds them, and the editors are refreshed so CompareCode_RenderRow
        /// repaints changed rows. For one Replace span of 2 lines the caption reads 4 in total, 2
        /// in Source, 2 in Destination.
        /// </summary>
        void RunCompare()
        {
            this.Cursor = Cursors.WaitCursor;

            sourceUpdates.Clear();
            destUpdates.Clear();
            diffList.Items.Clear();


            DifferenceEngine.DiffList source = DifferenceEngine.DiffList.FromStringArray(this.sourceCode.Document.Lines);
            DifferenceEngine.DiffList destination = DifferenceEngine.DiffList.FromStringArray(this.destCode.Document.Lines);



            DifferenceEngine.DiffEngine engine = new DifferenceEngine.DiffEngine();

            // The returned duration is passed on to ShowCompareResults.
            double seconds = engine.ProcessDiff(source,destination,_level);



            ArrayList reportArray = engine.DiffReport();

            ShowCompareResults(source, destination, reportArray, seconds);

            this.Cursor = Cursors.Default;

            this.sourceCode.Refresh();
            this.sourceCode.Invalidate();

            this.destCode.Refresh();
            this.destCode.Invalidate();

            this.Refresh();

            this.compareResultsCaption.Text = string.Format("Comparision Results: {0} in total, {1} in Source, {2} in Destination", sourceUpdates.Count + destUpdates.Count, sourceUpdates.Count, destUpdates.Count);

        }

        /// <summary>
        /// For each selected row, copies the source cell over the destination cell, marks the row
        /// with CopiedToDestinationStatus and colours it green. Only the list changes;
        /// ApplyDiffListChanges rewrites the destination editor later. A row that exists only in
        /// the destination has an empty source cell, so copying it empties that row's destination
        /// text.
        /// </summary>
        private void Compare_CopyToDestination()
        {
            ListView.SelectedListViewItemCollection selectedItems = diffList.SelectedItems;
            
            foreach (ListViewItem lvi in selectedItems)
            {
                ListViewItemEx sitem = (ListViewItemEx)lvi;
                sitem.SubItems[2].Text = sitem.SubItems[1].Text;
                sitem.ChangeType = CopiedToDestinationStatus;
                lvi.BackColor = Color.Green;
            }
        }

        /// <summary>
        /// Mirror of Compare_CopyToDestination: for the selected rows, copies the destination cells
        /// into the source cells.
        /// </summary>
        private void Compare_CopyToSource()
        {
            ListView.SelectedListViewItemCollection selectedItems = diffList.SelectedItems;

            foreach (ListViewItem lvi in selectedItems)
            {
                ListViewItemEx dItem = (ListViewItemEx)lvi;
                dItem.SubItems[1].Text = dItem.SubItems[2].Text;
                dItem.ChangeType = CopiedToSourceStatus;
                lvi.BackColor = Color.Green;
            }
        }

        /// <summary>
        /// Rebuilds an editor's whole document from one column of the result list, one line per row
        /// in list order, destination first when both are asked for. Rows with an empty cell are
        /// not skipped, so a line present only on the other side becomes a blank line. The last
        /// character of each non-empty cell is dropped before the line is written.
        /// </summary>
        private void ApplyDiffListChanges(bool applyToSource, bool applyToDestination)
        {
            bool first = false;
            
            string s;
            
            if (applyToDestination)
            {
                first = true;
                // After Clear the document still has a first line, which the first row fills
                // through Document[0]. Each later row is inserted at the end, at index Count.
                destCode.Document.Clear();
                foreach (ListViewItemEx dItem in diffList.Items)
                {
                    
                    s = dItem.SubItems[2].Text;
                    if (s.Length > 0) s = s.Remove(s.Length - 1);
                    if (first)
                    {
                        destCode.Document[0].Text = s;
                        first = false;
                    }
                    else
                    {
                        destCode.Document.Insert(s, destCode.Document.Count);
                    }
                }
            }
            
            if (applyToSource)
            {
                first = true;
                sourceCode.Document.Clear();
                foreach (ListViewItemEx sItem in diffList.Items)
                {
                    s = sItem.SubItems[1].Text;
                    if (s.Length > 0) s = s.Remove(s.Length - 1);
                    if (first)
                    {
                        sourceCode.Document[0].Text = s;
                        first = false;
                    }
                    else
                    {
                        sourceCode.Document.Insert(s, sourceCode.Document.Count);
                    }
                }
            }
        }
        
        /// <summary>
        /// Turns the engine's span report into one list row per line, numbered from 00001 in report
        /// order. DeleteSource and Replace rows are red, NoChange white and AddDestination light
        /// grey. Each row keeps the zero-based index of each side it has, and each changed line is
        /// entered in sourceUpdates or destUpdates. Example: a DeleteSource span with SourceIndex 3
        /// and Length 2, after four rows, gives rows 00005 and 00006 and adds keys 3 and 4.
        /// </summary>
        void ShowCompareResults(DifferenceEngine.DiffList source, DifferenceEngine.DiffList destination, ArrayList diffLines, double seconds)
        {
            ListViewItemEx lvItem;
            int lineNoCount = 1;
            foreach (DiffResultSpan drs in diffLines)
            {
                switch (drs.Status)
                {
                    case DiffResultSpanStatus.DeleteSource:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            lvItem = new ListViewItemEx(lineNoCount.ToString("00000"));

                            lvItem.BackColor = Color.Red;
                            lvItem.SubItems.Add(((TextLine)source.GetByIndex(drs.SourceIndex + i)).Line);
                            lvItem.SourceLineNo = drs.SourceIndex + i;
                            lvItem.ChangeType = drs.Status;
                            lvItem.SubItems.Add("");
                            this.diffList.Items.Add(lvItem);
                            sourceUpdates.Add(drs.SourceIndex + i, DiffResultSpanStatus.DeleteSource);
                            lineNoCount++;

                        }
                        break;
                    case DiffResultSpanStatus.NoChange:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            lvItem = new ListViewItemEx(lineNoCount.ToString("00000"));
                            lvItem.BackColor = Color.White;
                            
                            lvItem.SourceLineNo = drs.SourceIndex + i;
                            lvItem.DestinationLineNo = drs.DestIndex + i;
                            string sourceLine = ((TextLine)source.GetByIndex(drs.SourceIndex + i)).Line;
                            string destinationLine = ((TextLine)destination.GetByIndex(drs.DestIndex + i)).Line;
                            lvItem.SubItems.Add(sourceLine);
                            lvItem.SubItems.Add(destinationLine);
                            this.diffList.Items.Add(lvItem);

                            lvItem.ChangeType = drs.Status;
                            lineNoCount++;
                        }
                        break;
                    case DiffResultSpanStatus.AddDestination:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            lvItem = new ListViewItemEx(lineNoCount.ToString("00000"));
                            lvItem.BackColor = Color.LightGray;
                            lvItem.SubItems.Add("");
                            lvItem.SubItems.Add(((TextLine)destination.GetByIndex(drs.DestIndex + i)).Line);

                            this.diffList.Items.Add(lvItem);
                            lvItem.DestinationLineNo = drs.DestIndex + i;

                            lvItem.ChangeType = drs.Status;
                            destUpdates.Add(drs.DestIndex + i, DiffResultSpanStatus.AddDestination);
                            lineNoCount++;
                        }
                        break;
                    case DiffResultSpanStatus.Replace:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            lvItem = new ListViewItemEx(lineNoCount.ToString("00000"));
                            lvItem.BackColor = Color.Red;
                            lvItem.SourceLineNo = drs.SourceIndex + i;
                            lvItem.DestinationLineNo = drs.DestIndex + i;
                            string sourceLine = ((TextLine)source.GetByIndex(drs.SourceIndex + i)).Line;
                            string destinationLine = ((TextLine)destination.GetByIndex(drs.DestIndex + i)).Line;
                            lvItem.SubItems.Add(sourceLine);
                            lvItem.SubItems.Add(destinationLine);
                            this.diffList.Items.Add(lvItem);

                            lvItem.ChangeType = drs.Status;
                            sourceUpdates.Add(drs.SourceIndex + i, DiffResultSpanStatus.Replace);
                            destUpdates.Add(drs.DestIndex + i, DiffResultSpanStatus.Replace);
                            lineNoCount++;
                        }
                        break;
                }
            }
            // Widths are recomputed after filling so the two text columns share the list width.
            ResizeDiffList();
            diffList.Refresh();
        }

        /// <summary>
        /// Splits the width left after the Line column evenly between the two text columns, with
        /// integer division. A width of 651 and a Line column of 50 give 300 pixels each.
        /// </summary>
        private void ResizeDiffList()
        {
            int columnWidth = (this.diffList.Width - diffList.Columns[0].Width) / 2;
            this.diffList.Columns[1].Width = columnWidth;
            this.diffList.Columns[2].Width = columnWidth;
        }

        /// <summary>
        /// Loads the selected node of the current solution's tree into the source pane, and root
        /// nodes are ignored. Field and procedure nodes are mapped to their owning object. Control
        /// nodes are not mapped here, so they leave the pane unchanged.
        /// </summary>
        private void setAsSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = currentSolution.SolutionTree.SelectedNode;
            if (node.Parent == null)
            {
                return;
            }
            sourceCode.DataBindings.Clear();


            NavisionObject na = null;
            if (node.Tag is NavisionObject)
            {
                na = (NavisionObject)node.Tag;
            }
            if (node.Tag is NavisionField)
            {
                na = ((NavisionField)node.Tag).ParentObject;
            }
            if (node.Tag is NavisionProcedure)
            {
                NavisionProcedure proc = node.Tag as NavisionProcedure;
                if (proc.ParentObject is NavisionObject)
                {
                    na = proc.ParentObject as NavisionObject;
                }
                else if (proc.ParentObject is NavisionField)
                {
                    na = (proc.ParentObject as NavisionField).ParentObject;
                }
            }
            if (na == null)
            {
                return;
            }

            SetObjectAsComparisonSource(node, na);
        }

        /// <summary>
        /// Fills the source pane from the section named by the node title and captions it with the
        /// solution and object name. compareSource is cleared and the save button disabled first,
        /// and both are set again only for the Text section or a node tagged with the whole object,
        /// so only full object text can be written back. Drops and Show in Compare pass the
        /// object's own node, which reaches default and loads the full text.
        /// </summary>
        void SetObjectAsComparisonSource(TreeNode node, NavisionObject na)
        {

            this.compareSourceCaption.Text = string.Format("Source: {0}::{1})", na.BelongsToSolution.SolutionName, na.ObjectName);
            this.compareSource = null;
            this.btnSaveSourceChanges.Enabled = false;

            switch (node.Text)
            {
                case "Object Properties":
                    this.sourceCode.Document.Text = na.ObjectPropertiesText;
                    break;
                case "Properties":
                    this.sourceCode.Document.Text = na.PropertiesText;
                    break;
                case "Controls":
                    this.sourceCode.Document.Text = na.ControlsText;
                    break;
                case "Fields":
                    this.sourceCode.Document.Text = na.FieldsText;
                    break;

                case "Code":
                    this.sourceCode.Document.Text = na.CodeText;
                    break;
                case "Text":
                    this.sourceCode.Document.Text = na.ObjectText;
                    this.compareSource = na;
                    this.btnSaveSourceChanges.Enabled = true;
                    break;
                default:
                    if (node.Tag is NavisionField)
                        this.sourceCode.Document.Text = ((NavisionField)node.Tag).Definition;
                    if (node.Tag is NavisionProcedure)
                        this.sourceCode.Document.Text = ((NavisionProcedure)node.Tag).Definition;
                    if (node.Tag is NavisionObject)
                    {
                        this.sourceCode.Document.Text = na.ObjectText;
                        this.compareSource = na;
                        this.btnSaveSourceChanges.Enabled = true;
                    }


                    break;
            }
            // Scrolls back to the first row so the new text is shown from its start.
            this.sourceCode.ScrollIntoView(0);
    

        }

        /// <summary>
        /// Destination counterpart of setAsSourceToolStripMenuItem_Click, with the same mapping
        /// from node to object.
        /// </summary>
        private void setAsDestinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = currentSolution.SolutionTree.SelectedNode;
            if (node.Parent == null)
            {
                return;
            }


            NavisionObject na = null;
            if (node.Tag is NavisionObject)
            {
                na = (NavisionObject)node.Tag;
            }
            if (node.Tag is NavisionField)
            {
                na = ((NavisionField)node.Tag).ParentObject;
            }
            if (node.Tag is NavisionProcedure)
            {
                NavisionProcedure proc = node.Tag as NavisionProcedure;
                if (proc.ParentObject is NavisionObject)
                {
                    na = proc.ParentObject as NavisionObject;
                }
                else if (proc.ParentObject is NavisionField)
                {
                    na = (proc.ParentObject as NavisionField).ParentObject;
                }
            }
            if (na == null)
            {
                return;
            }

            SetObjectAsComparisonDestination(node, na);
            
        }

        /// <summary>
        /// Destination counterpart of SetObjectAsComparisonSource, setting compareDestination and
        /// btnSaveDestinationChanges. In default, the procedure and object checks are exclusive, so
        /// only a node tagged with an object enables saving.
        /// </summary>
        void SetObjectAsComparisonDestination(TreeNode node, NavisionObject na)
        {
            this.compareDestCaption.Text = string.Format("Destination: {0}::{1})", na.BelongsToSolution.SolutionName, na.ObjectName);
            this.compareDestination = null;
            this.btnSaveDestinationChanges.Enabled = false;
            switch (node.Text)
            {
                case "Object Properties":
                    this.destCode.Document.Text = na.ObjectPropertiesText;
                    break;
                case "Properties":
                    this.destCode.Document.Text = na.PropertiesText;
                    break;
                case "Controls":
                    this.destCode.Document.Text = na.ControlsText;
                    break;
                case "Fields":
                    this.destCode.Document.Text = na.FieldsText;
                    break;

                case "Code":
                    this.destCode.Document.Text = na.CodeText;
                    break;
                case "Text":
                    this.destCode.Document.Text = na.ObjectText;
                    this.compareDestination = na;
                    this.btnSaveDestinationChanges.Enabled = true;
                    break;
                default:
                    if (node.Tag is NavisionField)
                        this.destCode.Document.Text = ((NavisionField)node.Tag).Definition;
                    if (node.Tag is NavisionProcedure)
                        this.destCode.Document.Text = ((NavisionProcedure)node.Tag).Definition;
                    else if (node.Tag is NavisionObject)
                    {
                        this.destCode.Document.Text = na.ObjectText;
                        this.compareDestination = na;
                        this.btnSaveDestinationChanges.Enabled = true;
                    }
                    break;
            }

            this.destCode.ScrollIntoView(0);

        }

        private void diffList_DoubleClick(object sender, EventArgs e)
        {
            LookupSourceCode();
        }

        /// <summary>
        /// Moves both editors to the lines of the focused result row and marks them. A side whose
        /// index is above 0 goes to that index while its editor has more than index + 1 lines, and
        /// otherwise to the line count. A side with index 0 borrows the other side's index. For
        /// example, SourceLineNo 10 goes to 10 in a 50-line editor but to 11 in an 11-line one.
        /// </summary>
        private void LookupSourceCode()
        {
            ListViewItemEx lvItem = (ListViewItemEx)this.diffList.FocusedItem;
            int sourceLineNo = 0;
            int destinationLineNo = 0;
            if (lvItem.SourceLineNo > 0)
            {
                if (sourceCode.Document.Lines.Length > lvItem.SourceLineNo + 1)
                {
                    sourceLineNo = lvItem.SourceLineNo;
                }
                else
                {
                    sourceLineNo = sourceCode.Document.Lines.Length;
                };
            }
            else
            {
                sourceLineNo = lvItem.DestinationLineNo;
            };

            if (lvItem.DestinationLineNo > 0)
            {
                if (destCode.Document.Lines.Length > lvItem.DestinationLineNo + 1)
                {
                    destinationLineNo = lvItem.DestinationLineNo;
                }
                else
                {
                    destinationLineNo = destCode.Document.Lines.Length;
                }
            }
            else
            {
                destinationLineNo = lvItem.SourceLineNo;
            }


            // Carets are sent to the document start before GotoLine, then moved to the line end
            // and back home with selection on, which selects the whole row.
            destCode.Caret.MoveAbsoluteHome(false);
            sourceCode.Caret.MoveAbsoluteHome(false);
            destCode.GotoLine(destinationLineNo);
            sourceCode.GotoLine(sourceLineNo);
            destCode.Caret.MoveEnd(false);
            destCode.Caret.MoveHome(true);
            sourceCode.Caret.MoveEnd(false);
            sourceCode.Caret.MoveHome(true);

            // Cyan marks the looked-up rows; CompareCode_RenderRow assigns only yellow, and only
            // to changed rows.
            sourceCode.Caret.CurrentRow.BackColor = Color.Cyan;
            destCode.Caret.CurrentRow.BackColor = Color.Cyan;

        }

        /// <summary>
        /// Saves without a try block. The menu items bound here are disabled by CurrentSolution
        /// while no solution is current.
        /// </summary>
        private void saveSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentSolution.Save();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            ShowObjectsList();
        }

        /// <summary>
        /// Opens a new Objects List tab for the current solution. Every quick-loaded object is
        /// first parsed with ParseObjectText(true) so the list has full data for all objects. The
        /// list gets its own clone of objectContextMenuStrip, which the tab closing handler
        /// releases through UnassignObjectMenu.
        /// </summary>
        private void ShowObjectsList()
        {
            if (currentSolution == null)
            {
                return;
            }
            foreach (NavisionObject no in currentSolution.Objects.Values)
            {
                if (no.LoadStatus == ObjectLoadStatus.Quick)
                {
                    no.ParseObjectText(true);
                }
            }
            TabPageEx tpe = new TabPageEx();
            tpe.Title = currentSolution.SolutionName + " Objects List";
            tpe.NavisionSolution = currentSolution;
            
            ContextMenuStrip listContextMenuStrip = new ContextMenuStrip();
            MenuManager.CloneMenuStrip(this.objectContextMenuStrip, listContextMenuStrip);
            NavisionIDE.UserControls.SolutionObjectsListControl slc = new NavisionIDE.UserControls.SolutionObjectsListControl(currentSolution, listContextMenuStrip);
            slc.Dock = DockStyle.Fill;
            tpe.Controls.Add(slc);
            this.faTabStrip1.Items.Add(tpe);
            this.faTabStrip1.SelectedItem = tpe;
        }

        /// <summary>
        /// Writes an edited editor's text back into the object property for the section recorded in
        /// SelectedSection. Nothing is written while the object is suspended, which covers the
        /// loads done in OpenNavisionObjectText. Edits in a section with no case here, such as Keys
        /// or a field definition, stay in the editor only.
        /// </summary>
        private void CodeEditorTextChanged(object sender, EventArgs e)
        {
            CodeEditorControl ed = (CodeEditorControl)sender;
            if (ed.Tag != null && ed.Tag is NavisionObject)
            {
                NavisionObject no = (NavisionObject)ed.Tag;
                if (no.Suspended)
                {
                    return;
                }
                switch (no.SelectedSection)
                {
                    case "Object Properties":
                        no.ObjectPropertiesText = ed.Document.Text;
                        break;
                    case "Properties":
                        no.PropertiesText = ed.Document.Text;
                        break;
                    case "Fields":
                        no.FieldsText = ed.Document.Text;
                        break;

                    case "Code":
                        no.CodeText = ed.Document.Text;
                        break;
                    case "Controls":
                        no.ControlsText = ed.Document.Text;
                        break;
                    case "Text":
                        no.ObjectText = ed.Document.Text;
                        break;
                }
            }
            
        }

        /// <summary>
        /// Paints a row yellow when its zero-based index is in the map for its own editor. Both
        /// comparison editors share this handler and are told apart by the Name set in
        /// InitializeComponent. Rows that are not in the map keep their colour.
        /// </summary>
        private void CompareCode_RenderRow(object sender, Fireball.Windows.Forms.CodeEditor.RowPaintEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }
            CodeEditorControl ed = (CodeEditorControl)sender;
            int i = e.Row.Index;
            switch (ed.Name)
            {
                case "sourceCode":
                    if (sourceUpdates.ContainsKey(i))
                    {
                        e.Row.BackColor = Color.Yellow;
                    }
                    break;
                case "destCode":
                    if (destUpdates.ContainsKey(i))
                    {
                        e.Row.BackColor = Color.Yellow;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills Recent Solutions from the saved paths, one item per path with the full path in
        /// Tag. A missing collection is created and saved empty first.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Index 0 selects Fast in the combo, and its SelectedIndexChanged sets _level to match.
            compareQualityCombo.SelectedIndex = 0;
            if (settings.RecentProjects == null)
            {
                settings.RecentProjects = new StringCollection();
                settings.Save();
            }
            foreach (string fileName in settings.RecentProjects)
            {
                string menuText = Path.GetFileNameWithoutExtension(fileName);
                ToolStripMenuItem menuItem = new ToolStripMenuItem(menuText);
                menuItem.Click += new EventHandler(recentProjectMenuItem_Click);
                menuItem.Tag = fileName;
                recentSolutionsToolStripMenuItem.DropDownItems.Add(menuItem);
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            StartNewSolution();
        }

        /// <summary>
        /// Asks before closing; answering No leaves everything open.
        /// </summary>
        private void closeSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format("Close solution '{0}'?", currentSolution.SolutionName), "Navision IDE", 
                MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
            { 
                CloseCurrentSolution();
            }
        }

        /// <summary>
        /// Closes the current solution after offering to save unsaved changes: Cancel stops the
        /// close and No closes without saving. The path leaves the recent list, the solution leaves
        /// both combos and the dictionary, and its page, found through SolutionTree.Parent, is
        /// disposed. If pages remain, the first is selected and CurrentSolution is not assigned
        /// here; it is set to null only when no page is left.
        /// </summary>
        void CloseCurrentSolution()
        {
            if (currentSolution == null)
            {
                return;
            }
            if (currentSolution.HasChanges)
            {
                switch (MessageBox.Show("Do you want to save changes?", "Navision IDE",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        currentSolution.Save();
                        break;
                }
            }

            RemoveFromRecent(currentSolution.ProjectFileName);
            sourceSolutionCombo.Items.Remove(currentSolution);
            destSolutionCombo.Items.Remove(currentSolution);
            
            solutions.Remove(currentSolution.SolutionName);

            NavigationPanePageEx pnp = (currentSolution.SolutionTree.Parent as NavigationPanePageEx);
            solutionNavigator.NavigationPages.Remove(pnp);
            pnp.Dispose();
            if (solutionNavigator.NavigationPageCount > 0)
            {
                solutionNavigator.Reset();
                solutionNavigator.SelectNavigationPage(solutionNavigator.NavigationPages[0]);
                solutionNavigator.SelectedNavigationPage = solutionNavigator.NavigationPages[0];
            }
            else
            {
                CurrentSolution = null;
            }
        
        }

        private void runObjectCompareButton_Click(object sender, EventArgs e)
        {
            RunCompare();
        }

        private void sourceDestinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Compare_CopyToDestination();
        }

        private void destinationSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Compare_CopyToSource();
        }

        private void applyChangesToSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyDiffListChanges(true, false);
        }

        private void applyChangesToDestinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyDiffListChanges(false, true);
        }

        private void applyBothToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyDiffListChanges(true, true);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Compare_CopyToDestination();
        }

        private void toolStripButton3_Click_1(object sender, EventArgs e)
        {
            Compare_CopyToSource();
        }

        private void toolStripButton5_Click_1(object sender, EventArgs e)
        {
            ApplyDiffListChanges(true, true);
        }

        /// <summary>
        /// Syncs the tree with a selected tab. The tab's solution becomes current, and for any tab
        /// but the Compare page the tree is shown, the tab's RelatedNode selected and the
        /// solution's page brought forward. The cast expects a TabPageEx item.
        /// </summary>
        private void solutionNavigator_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            CurrentSolution = ((TabPageEx)e.Item).NavisionSolution;
            if (e.Item != comparisonPage)
            {
                TabPageEx ete = (TabPageEx)e.Item;
                currentSolution.SolutionTree.Show();
                currentSolution.SolutionTree.SelectedNode = ete.RelatedNode;
                NavigationPanePageEx pnp = (currentSolution.SolutionTree.Parent as NavigationPanePageEx);
                solutionNavigator.SelectedNavigationPage = pnp;
            }

        }

        private void btnSaveCurrentSolution_Click(object sender, EventArgs e)
        {
            SaveCurrentSolution();
        }

        /// <summary>
        /// Saves the current solution under a wait cursor. An exception is shown as an error box,
        /// and the cursor is restored either way.
        /// </summary>
        void SaveCurrentSolution()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (currentSolution != null)
                {
                    currentSolution.Save();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        private void btnSaveAllSolutions_Click(object sender, EventArgs e)
        {
            SaveAllSolutions();
        }

        /// <summary>
        /// Saves every open solution in dictionary order. An exception from one Save ends the loop,
        /// so the solutions after it are not saved in that run; the message is shown and the cursor
        /// restored.
        /// </summary>
        void SaveAllSolutions()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (solutions.Count > 0)
                {
                    foreach (NavisionSolution solution in solutions.Values)
                    {
                        solution.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        void ShowError(string message)
        {
            MessageBox.Show(message, "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Only pages built by InitSolution carry a solution, and any other page leaves the current
        /// solution as it is. Selecting a page makes its solution current and puts its name in the
        /// title.
        /// </summary>
        private void solutionNavigator_Selected(object sender, Ascend.Windows.Forms.NavigationPaneEventArgs e)
        {
            if (!(e.NavigationPanePage is NavigationPanePageEx))
            {
                return;
            }
            CurrentSolution = (e.NavigationPanePage as NavigationPanePageEx).NavisionSolution;
            this.Text = string.Format("Navision IDE [{0}]", currentSolution.SolutionName);
        }

        /// <summary>
        /// Brings forward the navigation page of the solution a tab belongs to. The Compare and
        /// Solutions Compare pages are plain FATabStripItem objects, so they are skipped, as are
        /// tabs without a solution. The local page hides the field of the same name.
        /// </summary>
        private void faTabStrip1_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
        {
            
            if (e.Item is TabPageEx)
            {
                TabPageEx item = e.Item as TabPageEx;
                if (item.NavisionSolution != null)
                {
                    NavigationPanePageEx page = item.NavisionSolution.SolutionTree.Parent as NavigationPanePageEx;
                    this.solutionNavigator.SelectedNavigationPage = page;
                }
            }
        }

        private void solutionNavigator_KeyDown(object sender, KeyEventArgs e)
        {
            HandleNavigationKeyPress(e.KeyData);
        }

        /// <summary>
        /// Key map shared by the navigation pane and the form. Ctrl+Alt+Down and Up move to the
        /// next or previous solution page and stop at the ends. In the Keys enum, Space combined
        /// with RButton equals PageDown and with LButton equals PageUp, so the middle branches are
        /// Ctrl+PageDown and Ctrl+PageUp, stepping through tabs without wrapping. Ctrl+N starts a
        /// solution, Ctrl+O saves the current one and Ctrl+S saves all.
        /// </summary>
        private void HandleNavigationKeyPress(Keys key)
        {
            Ascend.Windows.Forms.NavigationPane nav;
            Ascend.Windows.Forms.NavigationPanePage selectedPage;
            int idx;
            if (key == (Keys.Control | Keys.Alt | Keys.Down))
            {
                nav = this.solutionNavigator;
                selectedPage = nav.SelectedNavigationPage;
                idx = nav.NavigationPages.IndexOf(selectedPage);

                if (idx < nav.NavigationPages.Count - 1)
                {
                    selectedPage = nav.NavigationPages[idx + 1];
                    this.solutionNavigator.SelectedNavigationPage = selectedPage;
                }

            }
            else if (key == (Keys.Control | Keys.Alt | Keys.Up))
            {
                nav = this.solutionNavigator;
                selectedPage = nav.SelectedNavigationPage;
                idx = nav.NavigationPages.IndexOf(selectedPage);

                if (idx > 0)
                {
                    selectedPage = nav.NavigationPages[idx - 1];
                    this.solutionNavigator.SelectedNavigationPage = selectedPage;
                }
            }
            else if (key == (Keys.Control | Keys.Space | Keys.RButton))
            {
                FATabStripItem selectedTab = this.faTabStrip1.SelectedItem;
                idx = this.faTabStrip1.Items.IndexOf(selectedTab);
                if (idx < this.faTabStrip1.Items.Count - 1)
                {
                    selectedTab = this.faTabStrip1.Items[idx + 1];
                    this.faTabStrip1.SelectedItem = selectedTab;
                }
            }
            else if (key == (Keys.Control | Keys.Space | Keys.LButton))
            {
                FATabStripItem selectedTab = this.faTabStrip1.SelectedItem;
                idx = this.faTabStrip1.Items.IndexOf(selectedTab);

                if (idx > 0)
                {
                    selectedTab = this.faTabStrip1.Items[idx - 1];
                    this.faTabStrip1.SelectedItem = selectedTab;
                }
            }
            else if (key == (Keys.Control | Keys.N))
            {
                StartNewSolution();
            }
            else if (key == (Keys.Control | Keys.O))
            {
                SaveCurrentSolution();
            }
            else if (key == (Keys.Control | Keys.S))
            {
                SaveAllSolutions();
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so this handler sees keys before the focused control does.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            HandleNavigationKeyPress(e.KeyData);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Mono takes Up and Down as focus keys even with Ctrl and Alt held, so these two never
            // reach KeyDown.
            if (keyData == (Keys.Control | Keys.Alt | Keys.Up) || keyData == (Keys.Control | Keys.Alt | Keys.Down))
            {
                // Returning true marks the key as handled, so base processing does not run it a
                // second time.
                HandleNavigationKeyPress(keyData);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Checks that two different solutions, compared by SolutionName, are chosen before the
        /// object-level compare. Show All is enabled once a result exists to unfilter.
        /// </summary>
        private void btnRunSolutionCompare_Click(object sender, EventArgs e)
        {
            NavisionSolution source = sourceSolutionCombo.SelectedItem as NavisionSolution;
            NavisionSolution destination = destSolutionCombo.SelectedItem as NavisionSolution;
            if (source == null || destination == null)
            {
                System.Windows.Forms.MessageBox.Show("You have to specify source and destination solutions first.",
                    "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (source.SolutionName == destination.SolutionName)
            {
                System.Windows.Forms.MessageBox.Show("You cannot compare solution with itself.",
                    "Navision IDE", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CompareSolutions(source, destination);
            this.showAllObjectsButton.Enabled = true;
        }

        /// <summary>
        /// Compares two solutions by their object lists, and by full text for objects present on
        /// both sides. Each object becomes a line "Type,ID", the two line lists are diffed, and
        /// each resulting line becomes a SolutionsDiff row. Objects are found again by the key the
        /// lookups below build, type followed by the ID padded to 12 digits: "Table,18" gives
        /// "Table000000000018". NoChange rows are then filtered out of the grid.
        /// </summary>
        private void CompareSolutions(NavisionSolution source, NavisionSolution destination)
        {
            solutionsDiffList.Clear();
            
            List<string> sourceList = new List<string>();
            List<string> destinationList = new List<string>();
            foreach (string key in source.Objects.Keys)
            {
                NavisionObject obj = source.Objects[key];
                sourceList.Add(string.Format("{0},{1}",obj.ObjectType, obj.ObjectID));
            }
            foreach (string key in destination.Objects.Keys)
            {
                NavisionObject obj = destination.Objects[key];
                destinationList.Add(string.Format("{0},{1}", obj.ObjectType, obj.ObjectID));
            }
            // FromStringArray takes arrays, so the lists are copied element by element.
            string[] sarr = new string[sourceList.Count];
            string[] darr = new string[destinationList.Count];
            
            for (int i = 0; i < sourceList.Count; i++)
            {
                sarr[i] = sourceList[i];
            }
            for (int i = 0; i < destinationList.Count; i++)
            {
                darr[i] = destinationList[i];
            }

            DifferenceEngine.DiffList sourceDiffList = DifferenceEngine.DiffList.FromStringArray(sarr);
            DifferenceEngine.DiffList destinationDiffList = DifferenceEngine.DiffList.FromStringArray(darr);
            DifferenceEngine.DiffEngine engine = new DifferenceEngine.DiffEngine();

            // The duration this returns is not used here.
            engine.ProcessDiff(sourceDiffList, destinationDiffList, _level);



            ArrayList reportArray = engine.DiffReport();
            Object sourceItem;
            Object destItem;
            int lineCount = 1;
            foreach (DiffResultSpan drs in reportArray)
            {
                switch (drs.Status)
                {
                    // An object only in the source gets a row with just the source columns and the
                    // image at index 17, keyed Serious.png; each row gets its own clone of the
                    // image.
                    case DiffResultSpanStatus.DeleteSource:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            SolutionsDiff sd = new SolutionsDiff();
                            sd.Id = lineCount;
                            sd.DiffType = SolutionDiffStatus.NotExistsInDestination;
                            sd.SourceSolution = source;
                            sd.DestinationSolution = destination;
                            sourceItem = sourceDiffList.GetByIndex(drs.SourceIndex + i);
                            string[] typeAndId = ((TextLine)sourceItem).Line.Split(",".ToCharArray());
                            sd.SourceObjectType = typeAndId[0];
                            sd.SourceObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.SourceObjectName = source.Objects[sd.SourceObjectType+sd.SourceObjectId.ToString("000000000000")].ObjectName;
                            sd.Image = this.images.Images[17].Clone() as Image;
                            solutionsDiffList.Add(lineCount, sd);
                            lineCount++;
                        }
                        break;
                    // A pair with the same type and ID is diffed by full text. The row becomes
                    // HasDifference with image 17 when sd.HasDiffs reports differences, and
                    // otherwise stays NoChange with index 18, keyed SuccessComplete.png.
                    case DiffResultSpanStatus.NoChange:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            SolutionsDiff sd = new SolutionsDiff();
                            sd.Id = lineCount;
                            sd.DiffType = SolutionDiffStatus.NoChange;
                            sd.SourceSolution = source;
                            sd.DestinationSolution = destination;
                            sourceItem = sourceDiffList.GetByIndex(drs.SourceIndex + i);
                            string[] typeAndId = ((TextLine)sourceItem).Line.Split(",".ToCharArray());
                            sd.SourceObjectType = typeAndId[0];
                            sd.SourceObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.SourceObjectName = source.Objects[sd.SourceObjectType + sd.SourceObjectId.ToString("000000000000")].ObjectName;
                            destItem = destinationDiffList.GetByIndex(drs.DestIndex + i);
                            typeAndId = ((TextLine)destItem).Line.Split(",".ToCharArray());
                            sd.DestinationObjectType = typeAndId[0];
                            sd.DestinationObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.DestinationObjectName = destination.Objects[sd.DestinationObjectType + sd.DestinationObjectId.ToString("000000000000")].ObjectName;

                            // CompareObjects diffs at the same _level as this run.
                            sd.DiffReport = CompareObjects(source.Objects[sd.SourceObjectType + sd.SourceObjectId.ToString("000000000000")],
                                destination.Objects[sd.DestinationObjectType + sd.DestinationObjectId.ToString("000000000000")]);
                            if (sd.HasDiffs)
                            {
                                sd.DiffType = SolutionDiffStatus.HasDifference;
                                sd.Image = this.images.Images[17].Clone() as Image;
                            }
                            else
                            {
                                sd.Image = this.images.Images[18].Clone() as Image;
                            }
                            solutionsDiffList.Add(lineCount, sd);
                            lineCount++;
                        }
                        break;
                    case DiffResultSpanStatus.AddDestination:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            SolutionsDiff sd = new SolutionsDiff();
                            sd.Id = lineCount;
                            sd.DiffType = SolutionDiffStatus.NotExistsInSource;
                            
                            sd.SourceSolution = source;
                            sd.DestinationSolution = destination;
                            destItem = destinationDiffList.GetByIndex(drs.DestIndex + i);
                            string[] typeAndId = ((TextLine)destItem).Line.Split(",".ToCharArray());
                            sd.DestinationObjectType = typeAndId[0];
                            sd.DestinationObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.DestinationObjectName = destination.Objects[sd.DestinationObjectType + sd.DestinationObjectId.ToString("000000000000")].ObjectName;
                            
                            sd.Image = this.images.Images[17].Clone() as Image;
                            solutionsDiffList.Add(lineCount, sd);
                            lineCount++;
                        }
                        break;
                    // A replaced line pairs two different objects, so it becomes two rows, one not
                    // in the destination and one not in the source, each with its own number.
                    case DiffResultSpanStatus.Replace:
                        for (int i = 0; i < drs.Length; i++)
                        {
                            SolutionsDiff sd = new SolutionsDiff();
                            sd.Id = lineCount;
                            sd.DiffType = SolutionDiffStatus.NotExistsInDestination;
                            sd.SourceSolution = source;
                            sd.DestinationSolution = destination;
                            sourceItem = sourceDiffList.GetByIndex(drs.SourceIndex + i);
                            string[] typeAndId = ((TextLine)sourceItem).Line.Split(",".ToCharArray());
                            sd.SourceObjectType = typeAndId[0];
                            sd.SourceObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.SourceObjectName = source.Objects[sd.SourceObjectType + sd.SourceObjectId.ToString("000000000000")].ObjectName;
                            sd.Image = this.images.Images[17].Clone() as Image;
                            solutionsDiffList.Add(lineCount, sd);
                            lineCount++;
                            sd = new SolutionsDiff();
                            sd.Id = lineCount;
                            sd.DiffType = SolutionDiffStatus.NotExistsInSource;
                            sd.SourceSolution = source;
                            sd.DestinationSolution = destination;
                            destItem = destinationDiffList.GetByIndex(drs.DestIndex + i);
                            typeAndId = ((TextLine)destItem).Line.Split(",".ToCharArray());
                            sd.DestinationObjectType = typeAndId[0];
                            sd.DestinationObjectId = Convert.ToInt32(typeAndId[1]);
                            sd.DestinationObjectName = destination.Objects[sd.DestinationObjectType + sd.DestinationObjectId.ToString("000000000000")].ObjectName;
                            sd.Image = this.images.Images[17].Clone() as Image;
                            solutionsDiffList.Add(lineCount, sd);
                            lineCount++;
                        }
                        break;
                }
            }
            // generate source grid
            DataGridView dgv = this.dataGridView1;
            // Columns are rebuilt on each run with auto-generation off, so only the listed
            // SolutionsDiff properties appear, in this order.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName = "Id";
            dgv_txt.Name = "No.";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            DataGridViewImageColumn dgv_img = new DataGridViewImageColumn();
            dgv_img.DataPropertyName =
                                    "Image";
            dgv_img.Name = "Status";
            dgv_img.ReadOnly = true;
            dgv_img.ImageLayout = DataGridViewImageCellLayout.Normal;
            dgv.Columns.Add(dgv_img);

            dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName =
                                    "SourceObjectType";
            dgv_txt.Name = "Source Object Type";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName =
                                    "SourceObjectId";
            dgv_txt.Name = "Source Object No.";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName =
                                    "SourceObjectName";
            dgv_txt.Name = "Source Object Description";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName =
                                    "DestinationObjectType";
            dgv_txt.Name = "Destination Object Type";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            dgv_txt = new DataGridViewTextBoxColumn();

            dgv_txt.DataPropertyName =
                                    "DestinationObjectId";
            dgv_txt.Name = "Destination Object No.";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);

            dgv_txt = new DataGridViewTextBoxColumn();

            dgv_txt.DataPropertyName =
                                    "DestinationObjectName";
            dgv_txt.Name = "Destination Object Description";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);
            dgv_txt = new DataGridViewTextBoxColumn();
            dgv_txt.DataPropertyName =
                                    "DiffType";
            dgv_txt.Name = "Difference";
            dgv_txt.ReadOnly = true;
            dgv_txt.SortMode = DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(dgv_txt);
            dgv.BringToFront();

            // The grid is bound to a BindingListView over a copy of the rows, filtered to hide
            // NoChange rows; toolStripButton6_Click removes the filter. The No. column keeps its
            // gaps: if row 2 of 3 is NoChange, rows 1 and 3 are shown.
            List<SolutionsDiff> lst = new List<SolutionsDiff>();
            lst.AddRange(solutionsDiffList.Values);
            BindingListView<SolutionsDiff> bs = new BindingListView<SolutionsDiff>(lst);

            bs.ApplyFilter(delegate(SolutionsDiff obj)
            {
                return (obj.DiffType != SolutionDiffStatus.NoChange);
            });

            dgv.DataSource = bs;
        }

        /// <summary>
        /// Diffs the full text of two objects split on '\n', so any '\r' stays at the end of each
        /// line on both sides, and returns the engine's span report.
        /// </summary>
        private ArrayList CompareObjects(NavisionObject source, NavisionObject destination)
        {
            DifferenceEngine.DiffList sourceDiffList = DifferenceEngine.DiffList.FromStringArray(source.ObjectText.Split("\n".ToCharArray()));
            DifferenceEngine.DiffList destinationDiffList = DifferenceEngine.DiffList.FromStringArray(destination.ObjectText.Split("\n".ToCharArray()));
            DifferenceEngine.DiffEngine engine = new DifferenceEngine.DiffEngine();

            engine.ProcessDiff(sourceDiffList, destinationDiffList, _level);
            return engine.DiffReport();

        }

        /// <summary>
        /// Maps combo positions 0, 1 and 2 to FastImperfect, Medium and SlowPerfect. The new level
        /// applies from the next compare run on.
        /// </summary>
        private void compareQualityCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (compareQualityCombo.SelectedIndex)
            { 
                case 0:
                    this._level = DiffEngineLevel.FastImperfect;
                    break;
                case 1:
                    this._level = DiffEngineLevel.Medium;
                    break;
                case 2:
                    this._level = DiffEngineLevel.SlowPerfect;
                    break;
            }
        }


        private void aboutButton_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        /// <summary>
        /// The using block disposes the dialog once it closes.
        /// </summary>
        private static void ShowAbout()
        {
            using (AboutBox1 aboutBox = new AboutBox1())
            {
                aboutBox.ShowDialog();
            }
        }

        /// <summary>
        /// Takes the SolutionsDiff behind the current grid row; the grid items are ObjectView
        /// wrappers from BindingListView, hence Object. Only rows with an object on both sides,
        /// HasDifference or NoChange, are loaded into the two panes as full text. The Compare tab
        /// is then shown and the diff run.
        /// </summary>
        private void mniOpenInCompare_Click(object sender, EventArgs e)
        {
            DataGridView dgv = this.dataGridView1;
            DataGridViewRow dr = dgv.CurrentRow;
            ObjectView<SolutionsDiff> od = (dr.DataBoundItem as ObjectView<SolutionsDiff>);
            SolutionsDiff sdif = od.Object;
            if (sdif.DiffType == SolutionDiffStatus.HasDifference ||
                sdif.DiffType == SolutionDiffStatus.NoChange)
            {
                NavisionObject source = sdif.SourceSolution.Objects[sdif.SourceObjectType + sdif.SourceObjectId.ToString("000000000000")];
                NavisionObject dest = sdif.DestinationSolution.Objects[sdif.DestinationObjectType + sdif.DestinationObjectId.ToString("000000000000")];
                SetObjectAsComparisonSource(source.Node, source);
                SetObjectAsComparisonDestination(dest.Node, dest);
                this.faTabStrip1.SelectedItem = this.comparisonPage;
                this.RunCompare();
            }
        }

        /// <summary>
        /// Opens the source object of the current row in its editor tab as the whole object.
        /// </summary>
        private void mniOpenSourceObject_Click(object sender, EventArgs e)
        {
            DataGridView dgv = this.dataGridView1;
            DataGridViewRow dr = dgv.CurrentRow;
            ObjectView<SolutionsDiff> od = (dr.DataBoundItem as ObjectView<SolutionsDiff>);
            SolutionsDiff sdif = od.Object;
            NavisionObject source = sdif.SourceSolution.Objects[sdif.SourceObjectType + sdif.SourceObjectId.ToString("000000000000")];
            OpenNavisionObjectText(null, source);
            this.faTabStrip1.SelectedItem = source.TabPageControl;
        }

        /// <summary>
        /// Opens the destination object of the current row in its editor tab as the whole object.
        /// </summary>
        private void mniOpenDestObject_Click(object sender, EventArgs e)
        {
            DataGridView dgv = this.dataGridView1;
            DataGridViewRow dr = dgv.CurrentRow;
            ObjectView<SolutionsDiff> od = (dr.DataBoundItem as ObjectView<SolutionsDiff>);
            SolutionsDiff sdif = od.Object;
            NavisionObject dest = sdif.DestinationSolution.Objects[sdif.DestinationObjectType + sdif.DestinationObjectId.ToString("000000000000")];
            OpenNavisionObjectText(null, dest);
            this.faTabStrip1.SelectedItem = dest.TabPageControl;
        }

        /// <summary>
        /// Drops the result rows and unbinds the grid.
        /// </summary>
        private void mniClearResults_Click(object sender, EventArgs e)
        {
            solutionsDiffList.Clear();
            BindingListView<SolutionsDiff> view = 
                dataGridView1.DataSource as BindingListView<SolutionsDiff>;
            dataGridView1.DataSource=null;
            // Clearing the view's source list empties the results after the grid has been unbound;
            // before the first compare no view is bound.
            if (view != null)
                view.DataSource.Clear();
        }

        /// <summary>
        /// Once rows exist, keeps the two text columns sharing the width when the result area is
        /// resized.
        /// </summary>
        private void splitContainer2_Panel2_Resize(object sender, EventArgs e)
        {
            if (diffList.Items.Count>0)
            {
                this.ResizeDiffList();
            }
        }

        /// <summary>
        /// The two fixed pages cannot be closed. Closing an object tab disposes its editor and
        /// clears CodeEditorWindow, so OpenNavisionObjectText builds a fresh one next time. An
        /// Objects List tab lets its list control release its cloned menu.
        /// </summary>
        private void faTabStrip1_TabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            if (e.Item == this.comparisonPage || e.Item == this.solutionsComparisonPage)
            {
                e.Cancel = true;
                return;
            }
            TabPageEx tpe = (e.Item) as TabPageEx;
            if (tpe.NavisionObject != null)
            {
                if (tpe.NavisionObject.CodeEditorWindow !=null)
                {
                    tpe.NavisionObject.CodeEditorWindow.Dispose();
                    tpe.NavisionObject.CodeEditorWindow = null;
                }
            }
            foreach (Control ctm in tpe.Controls)
            {
                if (ctm is NavisionIDE.UserControls.SolutionObjectsListControl)
                {
                    (ctm as NavisionIDE.UserControls.SolutionObjectsListControl).UnassignObjectMenu();
                }
            }
        }

        /// <summary>
        /// Finds the menu through the clicked item's parent. Opened from a grid, as in an Objects
        /// List, it removes each selected row's object, or the current row's object when no row is
        /// selected. Opened from a tree, it removes the object in the menu Tag. Open Objects Lists
        /// are then refreshed.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem tsmi = (sender as ToolStripDropDownItem);
            ContextMenuStrip cs = (tsmi.GetCurrentParent() as ContextMenuStrip);
            NavisionObject obj;
            if (cs.SourceControl is DataGridView)
            {
                DataGridView dgv = (cs.SourceControl as DataGridView);
                if (dgv.SelectedRows.Count == 0)
                {
                    obj = dgv.CurrentRow.DataBoundItem as NavisionObject;
                    obj.BelongsToSolution.RemoveObject(obj);
                }
                else
                {
                    foreach (DataGridViewRow dgvr in dgv.SelectedRows)
                    {
                        obj = dgvr.DataBoundItem as NavisionObject;
                        obj.BelongsToSolution.RemoveObject(obj);
                    }
                }
            }
            else
            {
                if (cs.Tag is NavisionObject)
                {
                    obj = cs.Tag as NavisionObject;
                    obj.BelongsToSolution.RemoveObject(obj);
                }
            }
            RefreshObjectsLists();
        }

        /// <summary>
        /// Lists the objects anew in each open Objects List, after objects left, joined or were
        /// renumbered.
        /// </summary>
        private void RefreshObjectsLists()
        {
            for (int i = 0; i < this.faTabStrip1.Items.Count; i++)
            {
                foreach (Control ctm in this.faTabStrip1.Items[i].Controls)
                {
                    if (ctm is NavisionIDE.UserControls.SolutionObjectsListControl)
                    {
                        (ctm as NavisionIDE.UserControls.SolutionObjectsListControl).RefreshObjects();
                    }
                }
            }
        }

        /// <summary>
        /// Asks which open solution to copy to, and cancelling leaves everything as it is. The
        /// objects are then picked as in deleteToolStripMenuItem_Click and copied by the solution
        /// each one belongs to.
        /// </summary>
        private void copyToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavisionSolution ns = null;
            using (NavisionIDE.Dialogs.SelectSolutionDialog ssln = new NavisionIDE.Dialogs.SelectSolutionDialog())
            {
                ssln.StartPosition = FormStartPosition.CenterParent;
                // The first open form becomes the owner, so the dialog centres over it.
                ssln.Owner = Application.OpenForms[0];
                ssln.AvailableSolutions = solutions;
                
                if (ssln.ShowDialog() == DialogResult.OK)
                {
                    ns = ssln.SelectedSolution;
                }
            }
            if (ns == null)
            {
                return;
            }
            ToolStripDropDownItem tsmi = (sender as ToolStripDropDownItem);
            ContextMenuStrip cs = (tsmi.GetCurrentParent() as ContextMenuStrip);
            NavisionObject obj;
            if (cs.SourceControl is DataGridView)
            {
                DataGridView dgv = (cs.SourceControl as DataGridView);
                if (dgv.SelectedRows.Count == 0)
                {
                    obj = dgv.CurrentRow.DataBoundItem as NavisionObject;
                    obj.BelongsToSolution.CopyObject(obj, ns);
                }
                else
                {
                    foreach (DataGridViewRow dgvr in dgv.SelectedRows)
                    {
                        obj = dgvr.DataBoundItem as NavisionObject;
                        obj.BelongsToSolution.CopyObject(obj, ns);
                    }
                }
            }
            else
            {
                if (cs.Tag is NavisionObject)
                {
                    obj = cs.Tag as NavisionObject;
                    obj.BelongsToSolution.CopyObject(obj, ns);
                }
            }
            RefreshObjectsLists();
        }

        /// <summary>
        /// Same flow as copyToToolStripMenuItem_Click, but the objects are moved to the chosen
        /// solution.
        /// </summary>
        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavisionSolution ns = null;
            using (NavisionIDE.Dialogs.SelectSolutionDialog ssln = new NavisionIDE.Dialogs.SelectSolutionDialog())
            {
                ssln.StartPosition = FormStartPosition.CenterParent;
                ssln.Owner = Application.OpenForms[0];
                ssln.AvailableSolutions = solutions;

                if (ssln.ShowDialog() == DialogResult.OK)
                {
                    ns = ssln.SelectedSolution;
                }
            }
            if (ns == null)
            {
                return;
            }
            ToolStripDropDownItem tsmi = (sender as ToolStripDropDownItem);
            ContextMenuStrip cs = (tsmi.GetCurrentParent() as ContextMenuStrip);
            NavisionObject obj;
            if (cs.SourceControl is DataGridView)
            {
                DataGridView dgv = (cs.SourceControl as DataGridView);
                if (dgv.SelectedRows.Count == 0)
                {
                    obj = dgv.CurrentRow.DataBoundItem as NavisionObject;
                    obj.BelongsToSolution.MoveObject(obj, ns);
                }
                else
                {
                    foreach (DataGridViewRow dgvr in dgv.SelectedRows)
                    {
                        obj = dgvr.DataBoundItem as NavisionObject;
                        obj.BelongsToSolution.MoveObject(obj, ns);
                    }
                }
            }
            else
            {
                if (cs.Tag is NavisionObject)
                {
                    obj = cs.Tag as NavisionObject;
                    obj.BelongsToSolution.MoveObject(obj, ns);
                }
            }
            RefreshObjectsLists();
        }

        /// <summary>
        /// With an object in the menu Tag, parses it if needed and opens its whole text. Otherwise
        /// the tree's selected node is passed with no object, and OpenNavisionObjectText takes the
        /// object from a field or procedure Tag.
        /// </summary>
        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem tsmi = (sender as ToolStripDropDownItem);
            ContextMenuStrip cs = (tsmi.GetCurrentParent() as ContextMenuStrip);
            if (cs.Tag is NavisionObject)
            {
                NavisionObject obj = cs.Tag as NavisionObject;
                if (obj.LoadStatus == ObjectLoadStatus.Quick)
                {
                    obj.ParseObjectText();
                    obj.AssignTreeNode(obj.Node);
                }
                OpenNavisionObjectText(null, obj);
            }
            else
            {
                OpenNavisionObjectText(this.currentSolution.SolutionTree.SelectedNode, null);
            }
        }

        /// <summary>
        /// Reads the object from the Tag of the menu that owns the item, and shows its dependencies
        /// with a tab.
        /// </summary>
        private void showDependenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            { 
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    ShowObjectDependencies(obj, true);
                }
            }
        }


        /// <summary>
        ///  Show single object dependencies in object node tree.
        ///  If showAsTabPage is true it will also show tab page
        ///  </summary>
        void ShowObjectDependencies(NavisionObject obj, bool showAsTabPage)
        {
            TreeNode objNode = obj.Node;
            // An earlier Dependencies node is removed first, so repeated runs replace it instead
            // of adding a second one.
            foreach (TreeNode child in objNode.Nodes)
            {
                if (child.Text == "Dependencies")
                {
                    child.Remove();
                    break;
                }
            }
            if (obj.LoadStatus == ObjectLoadStatus.Quick)
            {
                obj.ParseObjectText();
                obj.AssignTreeNode(obj.Node);
            }
            // Objects without dependencies get neither a Dependencies node nor a tab.
            obj.FindDependencies(true);
            if (obj.Dependencies.Count > 0)
            {
                TreeNode node = objNode.Nodes.Insert(0,"Dependencies");
                node.Tag = obj;
                foreach (NavisionIDE.Tools.ObjectDependency item in obj.Dependencies.Values)
                {
                    if (item.DependsOnObject != null)
                    {
                        // Resolved dependencies show the name and short key and keep the object in
                        // Tag; unresolved ones show only their key and have no Tag.
                        node.Nodes.Add(string.Format("{0} ({1})",item.DependsOnObject.ObjectName,item.DependsOnObject.ShortObjectKey)).Tag = item.DependsOnObject;
                    }
                    else
                    {
                        node.Nodes.Add(string.Format("{0}",item.ObjectKey));
                    }
                }

                // The new node is expanded and selected before the tab opens.
                if (showAsTabPage)
                {
                    node.Expand();
                    currentSolution.SolutionTree.SelectedNode = node;
                    ShowDependenciesPage(node);
                }
            }


        }

        /// <summary>
        /// Show "Where object is used" tab page based on tha object passed
        /// </summary>
        void ShowObjectUsage(NavisionObject obj)
        {
            // Parsing a quick-loaded object clears its usage list, so it comes before the search.
            if (obj.LoadStatus == ObjectLoadStatus.Quick)
            {
                obj.ParseObjectText();
                obj.AssignTreeNode(obj.Node);
            }
            // The search covers the current solution, while the tab is tied to the object's own
            // solution. A tab opens only when the object is used somewhere.
            this.currentSolution.FindObjectUsage(obj, true);
            if (obj.WhereIsUsed.Count > 0)
            {
                TabPageEx tpe = new TabPageEx();
                tpe.Title = string.Format("Where object [{0} {1}] is used",obj.ShortObjectKey,obj.ObjectName);
                tpe.NavisionSolution = obj.BelongsToSolution;
                NavisionIDE.UserControls.ViewObjectUsageControl obuc =
                    new NavisionIDE.UserControls.ViewObjectUsageControl();
                obuc.SetNavisionObject(obj);
                obuc.SetWhereIsUsedList(obj.WhereIsUsed);
                obuc.SetSyntaxFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn");
                obuc.Dock = DockStyle.Fill;
                tpe.Controls.Add(obuc);
                this.faTabStrip1.Items.Add(tpe);
                this.faTabStrip1.SelectedItem = tpe;

            }
        }

        /// <summary>
        /// Reads the object from the owning menu's Tag and opens its usage tab.
        /// </summary>
        private void whereObjectIsUsedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    ShowObjectUsage(obj);
                }
            }
        }

        /// <summary>
        /// Parses the object if needed so the dialog has its full data, and renumbers it in the
        /// current solution when confirmed. Open Objects Lists are refreshed so they show the new
        /// number.
        /// </summary>
        private void renumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    if (obj.LoadStatus == ObjectLoadStatus.Quick)
                    {
                        obj.ParseObjectText();
                        obj.AssignTreeNode(obj.Node);
                    }
                    using (NavisionIDE.Dialogs.ObjectRenumberDialog orp = new NavisionIDE.Dialogs.ObjectRenumberDialog(obj))
                    {
                        if (orp.ShowDialog() == DialogResult.OK)
                        {
                            int newObjectId = orp.NewObjectId;
                            this.currentSolution.RenumberObject(obj, newObjectId);
                            RefreshObjectsLists();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Does nothing when no solution is current.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentSolution == null)
                return;
            this.currentSolution.Backup();
        }

        /// <summary>
        /// Restores the backup picked in the dialog over the current solution; cancelling leaves
        /// the solution unchanged.
        /// </summary>
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentSolution == null)
                return;
            using (NavisionIDE.Dialogs.SelectSolutionBackupDialog sbdr = new NavisionIDE.Dialogs.SelectSolutionBackupDialog(this.currentSolution))
            {
                if (sbdr.ShowDialog() == DialogResult.OK)
                {
                    this.currentSolution.Restore(sbdr.SelectedSolutionBackup);
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        private void openSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSolution();
        }

        /// <summary>
        /// Ends the application through Application.Exit, with no save prompt here.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void objectsListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowObjectsList();
        }

        /// <summary>
        /// Parses the object if needed and opens a form interpreter window for Form objects; other
        /// object types open nothing. The item is also shown for fields and procedures, whose Tag
        /// is not an object, so nothing happens for them here.
        /// </summary>
        private void previewObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    if (obj.LoadStatus == ObjectLoadStatus.Quick)
                    {
                        obj.ParseObjectText();
                        obj.LoadStatus = ObjectLoadStatus.Full;
                        obj.AssignTreeNode(obj.Node);
                    }
                    NavisionIDE.Interpreters.NavisionFormInterpreter nif;
                    switch (obj.ObjectType)
                    {
                        case "Form":
                            nif = new NavisionIDE.Interpreters.NavisionFormInterpreter(obj);
                            nif.Show();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Import objects with preview. Show Navision Objects List to confirm/cancel replace existing objects
        /// </summary>
        void ImportObjectsWithPreview()
        {
            if (this.currentSolution == null)
            {
                System.Windows.Forms.MessageBox.Show("Solution not selected.\nPlease open and select solution before import.",
                    "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog1.FileName;

                    // Reads every object from the chosen text file in the encoding named by
                    // TextEncoding. All of them start selected, and the dialog unticks the ones to
                    // skip.
                    List<NavisionObject> objs = NavisionIDE.Tools.NavisionObject.ReadObjects(fileName, System.Text.Encoding.GetEncoding(settings.TextEncoding), false, true);
                    foreach (NavisionObject no in objs)
                    {
                        no.Selected = true;
                    }
                    using (NavisionIDE.Dialogs.ImportPreviewDialog ipd = new NavisionIDE.Dialogs.ImportPreviewDialog(objs))
                    {
                        if (ipd.ShowDialog() == DialogResult.OK)
                        {
                            foreach (NavisionObject no in objs)
                            {
                                if (no.Selected)
                                {
                                    if (this.currentSolution.Objects.ContainsKey(no.ObjectKey))
                                    {
                                        // With ImportAndReplace an existing object under the same
                                        // key is removed before the imported one is added. With
                                        // any other action the existing object stays and the
                                        // imported one is skipped.
                                        if (ipd.ImportAction == NavisionIDE.Dialogs.ObjectsImportAction.ImportAndReplace)
                                        {
                                            this.currentSolution.RemoveObject(no.ObjectKey);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    // Imported objects join the dictionary under their key, are
                                    // attached to the solution and its tree, and are marked as
                                    // changed.
                                    this.currentSolution.Objects.Add(no.ObjectKey, no);
                                    no.BelongsToSolution = this.currentSolution;
                                    no.AssignTreeNode(this.currentSolution);
                                    no.HasChanges = true;
                                }
                            }
                        }
                    }
                    
                }
            }
        }

        private void objectContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Opens the fields list of the object in the owning menu's Tag.
        /// </summary>
        private void fieldsListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    ShowFieldsList(obj);
                }
            }
        }

        /// <summary>
        /// Parses the object if needed and lists its Fields in a new tab tied to the current
        /// solution.
        /// </summary>
        private void ShowFieldsList(NavisionObject obj)
        {
            if (this.currentSolution == null)
            {
                return;
            }

            if (obj.LoadStatus == ObjectLoadStatus.Quick)
            {
                obj.ParseObjectText();
                obj.LoadStatus = ObjectLoadStatus.Full;
                obj.AssignTreeNode(obj.Node);
            }
            TabPageEx tpe = new TabPageEx();
            tpe.Title = string.Format("{0} {1} \"{2}\" Fields", obj.ObjectType, obj.ObjectID, obj.ObjectName);
            tpe.NavisionSolution = this.currentSolution;
            NavisionIDE.UserControls.FieldsListControl flc =  new NavisionIDE.UserControls.FieldsListControl(obj.Fields);
            flc.Dock = DockStyle.Fill;
            tpe.Controls.Add(flc);
            this.faTabStrip1.Items.Add(tpe);
            this.faTabStrip1.SelectedItem = tpe;

        }

        /// <summary>
        /// Loads a dropped object's full text into the source pane through its own tree node, which
        /// also enables saving back into it.
        /// </summary>
        private void sourceCode_DragDrop(object sender, DragEventArgs e)
        {
            NavisionObject obj = (e.Data.GetData(typeof(NavisionIDE.Tools.NavisionObject)) as NavisionIDE.Tools.NavisionObject);
            SetObjectAsComparisonSource(obj.Node, obj);
        }

        /// <summary>
        /// Puts a dropped object's full text into the TextBox that raised the event.
        /// </summary>
        private void textBox1_DragDrop(object sender, DragEventArgs e)
        {
            (sender as TextBox).Text = ((NavisionIDE.Tools.NavisionObject)e.Data.GetData(typeof(NavisionIDE.Tools.NavisionObject))).ObjectText;
        }

        /// <summary>
        /// Accepts any drop effect.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Selects the node under the pointer and, for any button, starts a copy drag of a clone of
        /// that node.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            TreeNode node = tv.GetNodeAt(e.X, e.Y);

            tv.SelectedNode = node;

            if (node != null)
                tv.DoDragDrop(node.Clone(), DragDropEffects.Copy);
        }

        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(TreeNode)) != null)
            {
                Point pt = new Point(e.X, e.Y);
                // e.X and e.Y are screen coordinates, so they are turned into client coordinates
                // before hit testing.
                pt = tv.PointToClient(pt);

                TreeNode node = tv.GetNodeAt(pt);

                if (node != null)
                {
                    e.Effect = DragDropEffects.Copy;
                    tv.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Adds the dropped node as a child of the node under the pointer and expands that node.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            Point pt = new Point(e.X, e.Y);
            pt = tv.PointToClient(pt);

            TreeNode node = tv.GetNodeAt(pt);

            node.Nodes.Add((TreeNode)e.Data.GetData(typeof(TreeNode)));
            node.Expand();
        }

        /// <summary>
        /// Accepts a copy when the data is either a tree node or an object.
        /// </summary>
        private void textBox1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(TreeNode)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            if (e.Data.GetData(typeof(NavisionObject)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// The comparison editors and captions accept only a dragged NavisionObject, with the copy
        /// effect that ObjectsTree_ItemDrag offers.
        /// </summary>
        private void sourceCode_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(NavisionObject)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Drops on the destination editor are handled by compareDestCaption_DragDrop, as wired in
        /// InitializeComponent.
        /// </summary>
        private void destCode_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(NavisionObject)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void compareSourceCaption_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(NavisionObject)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void compareSourceCaption_DragDrop(object sender, DragEventArgs e)
        {
            NavisionObject obj = (e.Data.GetData(typeof(NavisionIDE.Tools.NavisionObject)) as NavisionIDE.Tools.NavisionObject);
            SetObjectAsComparisonSource(obj.Node, obj);

        }

        private void compareDestCaption_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetData(typeof(NavisionObject)) != null)
            {
                e.Effect = DragDropEffects.Copy;
            }

        }

        /// <summary>
        /// Loads a dropped object's full text into the destination pane and enables saving back
        /// into it.
        /// </summary>
        private void compareDestCaption_DragDrop(object sender, DragEventArgs e)
        {
            NavisionObject obj = (e.Data.GetData(typeof(NavisionIDE.Tools.NavisionObject)) as NavisionIDE.Tools.NavisionObject);
            SetObjectAsComparisonDestination(obj.Node, obj);

        }

        /// <summary>
        /// Removes the NoChange filter so every compared row shows; does nothing before the first
        /// compare.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (dataGridView1.DataSource==null)
                return;
            BindingListView<SolutionsDiff> view = dataGridView1.DataSource as BindingListView<SolutionsDiff>;
            view.RemoveFilter();
        }

        /// <summary>
        /// Writes the destination pane back into compareDestination and reparses it. On success the
        /// object becomes Full and its tree node is rebuilt. If parsing throws, the old text is put
        /// back and parsed again, the error is shown, and the load status stays as it was.
        /// </summary>
        private void btnSaveDestinationChanges_Click(object sender, EventArgs e)
        {
            if (this.compareDestination == null)
                return;
            string old = this.compareDestination.ObjectText;
            this.compareDestination.ObjectText = this.destCode.Document.Text;
            try
            {
                this.compareDestination.ParseObjectText();
                this.compareDestination.LoadStatus = ObjectLoadStatus.Full;
                this.compareDestination.AssignTreeNode(this.compareDestination.Node);
            }
            catch (Exception ex)
            { 
                this.compareDestination.ObjectText = old;
                this.compareDestination.ParseObjectText();
                System.Windows.Forms.MessageBox.Show("Unable to save changes.\n\n" + ex.Message,
                    "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same for the source pane and compareSource.
        /// </summary>
        private void btnSaveSourceChanges_Click(object sender, EventArgs e)
        {
            if (this.compareSource == null)
                return;
            string old = this.compareSource.ObjectText;
            this.compareSource.ObjectText = this.sourceCode.Document.Text;
            try
            {
                this.compareSource.ParseObjectText();
                this.compareSource.LoadStatus = ObjectLoadStatus.Full;
                this.compareSource.AssignTreeNode(this.compareSource.Node);
            }
            catch (Exception ex)
            {
                this.compareSource.ObjectText = old;
                this.compareSource.ParseObjectText();
                System.Windows.Forms.MessageBox.Show("Unable to save changes.\n\n" + ex.Message,
                    "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripButton6_Click_1(object sender, EventArgs e)
        {
            this.GoToNextDifference();
        }

        /// <summary>
        /// Moves focus to the next row after the focused one whose ChangeType is not NoChange. With
        /// no focused row, IndexOf gives -1 and the search starts at the first row. It stops at the
        /// last row without wrapping, and only FocusedItem changes.
        /// </summary>
        private void GoToNextDifference()
        {
            ListViewItemEx lviStart = (diffList.FocusedItem as ListViewItemEx);
            int idx = diffList.Items.IndexOf(lviStart);
            
            for (int i = idx + 1; i < this.diffList.Items.Count; i++)
            {
                ListViewItemEx lvi = (diffList.Items[i] as ListViewItemEx);
                if (lvi.ChangeType != DiffResultSpanStatus.NoChange)
                {
                    this.diffList.FocusedItem = lvi;
                    break;
                }
            }

        }

        /// <summary>
        /// Parses the object if needed, runs FindAndGetAnalyzer on it, and shows the analyzer's
        /// Result in a new tab tied to the object.
        /// </summary>
        private void fINDerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ContextMenuStrip cs = ((sender as ToolStripMenuItem).Owner) as ContextMenuStrip;
                if (cs.Tag is NavisionObject)
                {
                    NavisionObject obj = cs.Tag as NavisionObject;
                    if (obj.LoadStatus == ObjectLoadStatus.Quick)
                    {
                        obj.ParseObjectText();
                        obj.AssignTreeNode(obj.Node);
                    }
                    NavisionIDE.Tools.FindAndGetAnalyzer analyzer = new NavisionIDE.Tools.FindAndGetAnalyzer(obj);
                    analyzer.Analyze();

                    NavisionIDE.UserControls.ViewAnalyzerOutputControl vao =
                        new NavisionIDE.UserControls.ViewAnalyzerOutputControl(analyzer.Result);

                    TabPageEx tpx = new TabPageEx();
                    tpx.Title = "Analyzer Output";
                    tpx.NavisionObject = obj;
                    vao.Dock = DockStyle.Fill;
                    tpx.Controls.Add(vao);
                    this.faTabStrip1.Items.Add(tpx);
                    this.faTabStrip1.SelectedItem = tpx;
                    tpx.Focus();
                }
            }
        }

        /// <summary>
        /// Parses the object if needed and selects its node in the current solution's tree.
        /// </summary>
        private void findInTreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem tsmi = (sender as ToolStripDropDownItem);
            ContextMenuStrip cs = (tsmi.GetCurrentParent() as ContextMenuStrip);
            if (cs.Tag is NavisionObject)
            {
                NavisionObject obj = cs.Tag as NavisionObject;
                if (obj.LoadStatus == ObjectLoadStatus.Quick)
                {
                    obj.ParseObjectText();
                    obj.AssignTreeNode(obj.Node);
                }
                this.currentSolution.SolutionTree.SelectedNode = obj.Node;
            }
        }

        /// <summary>
        /// Asks for text and lists the matches that FindFreeText returns for the current solution
        /// in a new tab. InputBox returns an empty string on Cancel as well as for empty input, and
        /// both end here.
        /// </summary>
        private void findTextInSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string textToFind = Microsoft.VisualBasic.Interaction.InputBox("Text to find:", "Find text in solution", "", -1, -1);
            if (textToFind == "")
            {
                return;
            }
            TabPageEx tpe = new TabPageEx();
            tpe.Title = string.Format("Find \"{0}\"", textToFind);
            tpe.NavisionSolution = this.currentSolution;
            NavisionIDE.UserControls.ViewObjectUsageControl obuc =
                new NavisionIDE.UserControls.ViewObjectUsageControl();
            obuc.SetFindResults(this.currentSolution, textToFind, this.currentSolution.FindFreeText(textToFind));
            obuc.SetSyntaxFile(Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn");
            obuc.Dock = DockStyle.Fill;
            tpe.Controls.Add(obuc);
            this.faTabStrip1.Items.Add(tpe);
            this.faTabStrip1.SelectedItem = tpe;
        }
    }
}
