/*
 * A WinForms control that lists where an object, a field or a searched text is used, above a code
 * editor that shows the using object's text. Callers set the context with a SetNavisionObject
 * overload, then fill the list with SetWhereIsUsedList or SetFindResults; each row is a
 * dependency, or one of its line numbers. Double-clicking a row with a line number loads that
 * object's text, jumps to the line and marks it with a breakpoint. Editing enables Save Changes,
 * which writes the editor text into the object held in the editor's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using NavisionIDE.Tools;
using Fireball.Windows;

namespace NavisionIDE.UserControls
{
    public partial class ViewObjectUsageControl : UserControl
    {
        /// <summary>
        /// Context object: its BelongsToSolution is the solution read by
        /// SetWhereIsUsedList(details) and by the double-click handler, so one SetNavisionObject
        /// overload must run before either.
        /// </summary>
        NavisionObject navisionObject = null;

        NavisionField navisionField = null;

        public ViewObjectUsageControl()
        {
            InitializeComponent();
            // Breakpoint colours serve as the highlight for the line picked by a double-click.
            depObjectSourceText.BreakPointBackColor = Color.Yellow;
            depObjectSourceText.BreakPointForeColor = Color.Black;
            btnSaveChanges.Enabled = false;
        }

        public void SetNavisionObject(NavisionObject navisionObject)
        {
            this.navisionObject = navisionObject;
            depObjectSourceText.Document.Text = navisionObject.ObjectText;
            // Save Changes writes into the object named by the editor's Tag.
            depObjectSourceText.Tag = navisionObject;
            // Loading the text fires TextChanged; only later user edits should enable saving.
            btnSaveChanges.Enabled = false;
            viewDependencyPageCaption.Text = string.Format("Object usage for ({0} \"{1}\")", navisionObject.ObjectType, navisionObject.ObjectName);
        }

        public void SetNavisionObject(NavisionField navisionField)
        {
            this.navisionObject = navisionField.ParentObject;
            this.navisionField = navisionField;
            // Only a caption line is shown here, not source, and the editor's Tag keeps whatever
            // object it held before.
            depObjectSourceText.Document.Text = string.Format("Field \"{0}\".\"{1}\" usage.", navisionObject.ObjectName, navisionField.FieldName);
            // The caption is no object text, so loading it leaves Save Changes disabled.
            btnSaveChanges.Enabled = false;
            viewDependencyPageCaption.Text = string.Format("Field \"{0}\".\"{1}\" usage.", navisionObject.ObjectName, navisionField.FieldName);
        }

        public void SetSyntaxFile(String syntaxFileName)
        {
            depObjectSourceText.Document.SyntaxFile = syntaxFileName;
        }

        /// <summary>
        /// Resolves object keys against the solution of the object set earlier.
        /// </summary>
        public void SetWhereIsUsedList(SortedDictionary<string, ObjectDependency> details)
        {
            SetWhereIsUsedList(navisionObject.BelongsToSolution, details);
        }

        /// <summary>
        /// Lists the lines where a text was found in the solution, as where-used rows.
        /// </summary>
        public void SetFindResults(NavisionSolution solution, string textToFind, SortedDictionary<string, ObjectDependency> found)
        {
            viewDependencyPageCaption.Text = string.Format("Text \"{0}\" found in solution {1}", textToFind, solution.SolutionName);
            SetWhereIsUsedList(solution, found);
        }

        /// <summary>
        /// Keys in objDep.ObjectKey index solution.Objects; a dependency's WhereIsUsed holds
        /// 1-based line numbers in that object's text.
        /// </summary>
        private void SetWhereIsUsedList(NavisionSolution solution, SortedDictionary<string, ObjectDependency> details)
        {
            ListViewItem item;

            // SortedDictionary yields values in key order, and rows are appended to whatever the
            // list already holds.
            foreach (ObjectDependency objDep in details.Values)
            {
                // One row per line number; e.g. WhereIsUsed {4, 12} gives two rows for the same
                // dependency.
                if (objDep.WhereIsUsed.Count > 0)
                {
                    foreach (int lineNumber in objDep.WhereIsUsed)
                    {
                        // Without the object, no line text can be read, so the row carries a
                        // message and an empty Line No. cell.
                        if (solution.Objects.ContainsKey(objDep.ObjectKey))
                        {
                            String[] lines = solution.Objects[objDep.ObjectKey].ObjectText.Split("\n".ToCharArray());
                            // With no target object the row is labelled by key and name, otherwise
                            // by name only.
                            if (objDep.DependsOnObject == null)
                            {
                                item = new ListViewItem(objDep.ObjectKey + " \"" + objDep.ObjectName + "\"");
                            }
                            else
                            {
                                item = new ListViewItem(objDep.ObjectName);
                            }
                            // Zero-padded to five digits, e.g. 12 becomes "00012"; the
                            // double-click handler parses it back to 12.
                            item.SubItems.Add(lineNumber.ToString("00000"));
                            item.SubItems.Add(lines[lineNumber - 1]);
                            item.Tag = objDep;
                            if (objDep.DependsOnObject != null)
                                item.Group = dependencyDetailsList.Groups[objDep.DependsOnObject.ObjectType];
                            dependencyDetailsList.Items.Add(item);
                        }
                        else
                        {
                            item = new ListViewItem(objDep.ObjectKey + " \"" + objDep.ObjectName + "\"");
                            item.SubItems.Add("");                            
                            item.SubItems.Add(String.Format("Object {0} not found in solution.", objDep.ObjectKey));
                            item.Tag = objDep;
                            if (objDep.DependsOnObject != null)
                                item.Group = dependencyDetailsList.Groups[objDep.DependsOnObject.ObjectType];
                            dependencyDetailsList.Items.Add(item);
                        }
                    }
                }
                else
                {
                    // A dependency with no line numbers gets one row with empty Line No. and Line
                    // Text cells, which the double-click handler ignores.
                    item = new ListViewItem(objDep.ObjectKey + " \"" + objDep.ObjectName + "\"");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    if (objDep.DependsOnObject != null)
                        item.Group = dependencyDetailsList.Groups[objDep.DependsOnObject.ObjectType];
                    item.Tag = objDep;
                    dependencyDetailsList.Items.Add(item);
                }
            }
        }

        private void dependencyDetailsList_DoubleClick(object sender, EventArgs e)
        {
            // SubItems[1] is the Line No. column, since SubItems[0] holds the row's own Object
            // text.
            ListViewItem item = (sender as ListView).SelectedItems[0];
            ObjectDependency objDep = item.Tag as ObjectDependency;
            // Rows with an empty Line No., whether for a missing object or with no lines, open
            // nothing.
            if (item.SubItems[1].Text != "")
            {
                string lineText = item.SubItems[1].Text;
                int lineNumber = Convert.ToInt32(lineText);
                // A row without a target object shows the lines of the object under its key, as
                // the list does.
                NavisionObject usingObject = objDep.DependsOnObject ?? navisionObject.BelongsToSolution.Objects[objDep.ObjectKey];
                depObjectSourceText.Document.Text = usingObject.ObjectText;
                depObjectSourceText.Tag = usingObject;
                // A different object's text is now shown, so edits must start over before saving.
                btnSaveChanges.Enabled = false;
                // Jumping to the end first and then back to the target makes the editor scroll
                // upward onto it; lineNumber - 1 turns the 1-based number into the editor's row
                // index, e.g. 12 gives row 11.
                depObjectSourceText.GotoLine(depObjectSourceText.Document.Lines.Length - 1);
                depObjectSourceText.GotoLine(lineNumber - 1);
                // Only one marker is kept: earlier ones are cleared before the caret row, now at
                // the target line, is marked.
                depObjectSourceText.Document.ClearBreakpoints();
                depObjectSourceText.Caret.CurrentRow.Breakpoint = true;
            }
        }

        private void ApplyChanges()
        {
            Fireball.Windows.Forms.CodeEditorControl editor = depObjectSourceText;
            NavisionObject editedObject = editor.Tag as NavisionObject;
            // Replaces the whole text of the object held in Tag with the editor's text.
            editedObject.ObjectText = editor.Document.Text;
            btnSaveChanges.Enabled = false;
        }

        private void btnSaveChanges_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Any change to the editor text, including loads by this control, enables the button; the
        /// loaders disable it again right after.
        /// </summary>
        private void depObjectSourceText_TextChanged(object sender, EventArgs e)
        {
            btnSaveChanges.Enabled = true;
        }
    }

    partial class ViewObjectUsageControl
    {
        private IContainer components = null;

        /// <summary>
        /// components owns syntaxDocument1, so disposing it releases the editor's document.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list above and the editor with its toolbar below in a horizontal split; list
        /// group Names are the keys used to group rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ListViewGroup listViewGroup1 = new ListViewGroup("Forms", HorizontalAlignment.Left);
            ListViewGroup listViewGroup2 = new ListViewGroup("Tables", HorizontalAlignment.Left);
            ListViewGroup listViewGroup3 = new ListViewGroup("Codeunits", HorizontalAlignment.Left);
            ListViewGroup listViewGroup4 = new ListViewGroup("Reports", HorizontalAlignment.Left);
            ListViewGroup listViewGroup5 = new ListViewGroup("Dataports", HorizontalAlignment.Left);
            ListViewGroup listViewGroup6 = new ListViewGroup("XMLPorts", HorizontalAlignment.Left);
            this.viewDependencyPageCaption = new Ascend.Windows.Forms.GradientCaption();
            this.columnHeader6 = new ColumnHeader();
            this.syntaxDocument1 = new Fireball.Syntax.SyntaxDocument(this.components);
            this.depObjectSourceText = new Fireball.Windows.Forms.CodeEditorControl();
            this.dependencyDetailsList = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.splitContainer1 = new SplitContainer();
            this.toolStrip1 = new ToolStrip();
            this.btnSaveChanges = new ToolStripButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewDependencyPageCaption
            // 
            this.viewDependencyPageCaption.AntiAlias = true;
            this.viewDependencyPageCaption.Border = new Ascend.Border(2);
            this.viewDependencyPageCaption.BorderColor = new Ascend.BorderColor(Color.Navy);
            this.viewDependencyPageCaption.Dock = DockStyle.Top;
            this.viewDependencyPageCaption.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            this.viewDependencyPageCaption.ImageKey = null;
            this.viewDependencyPageCaption.Location = new Point(0, 0);
            this.viewDependencyPageCaption.Name = "viewDependencyPageCaption";
            this.viewDependencyPageCaption.Size = new Size(633, 24);
            this.viewDependencyPageCaption.TabIndex = 12;
            this.viewDependencyPageCaption.Text = "Dependency Details";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Line Text";
            this.columnHeader6.Width = 400;
            // 
            // syntaxDocument1
            // 
            this.syntaxDocument1.Lines = new string[] { "" };
            this.syntaxDocument1.MaxUndoBufferSize = 1000;
            this.syntaxDocument1.Modified = false;
            this.syntaxDocument1.UndoStep = 0;
            // 
            // depObjectSourceText
            // 
            this.depObjectSourceText.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
            this.depObjectSourceText.AutoListPosition = null;
            this.depObjectSourceText.AutoListSelectedText = "a123";
            this.depObjectSourceText.AutoListVisible = false;
            this.depObjectSourceText.CopyAsRTF = false;
            this.depObjectSourceText.Dock = DockStyle.Fill;
            this.depObjectSourceText.Document = this.syntaxDocument1;
            this.depObjectSourceText.FontName = "Consolas";
            this.depObjectSourceText.FontSize = 9F;
            this.depObjectSourceText.InfoTipCount = 1;
            this.depObjectSourceText.InfoTipPosition = null;
            this.depObjectSourceText.InfoTipSelectedIndex = 1;
            this.depObjectSourceText.InfoTipVisible = false;
            this.depObjectSourceText.Location = new Point(0, 25);
            this.depObjectSourceText.LockCursorUpdate = false;
            this.depObjectSourceText.Name = "depObjectSourceText";
            this.depObjectSourceText.Saved = false;
            this.depObjectSourceText.ShowScopeIndicator = false;
            this.depObjectSourceText.Size = new Size(633, 151);
            this.depObjectSourceText.SmoothScroll = false;
            this.depObjectSourceText.SplitviewH = -4;
            this.depObjectSourceText.SplitviewV = -4;
            this.depObjectSourceText.TabGuideColor = Color.FromArgb(228, 231, 235);
            this.depObjectSourceText.TabIndex = 0;
            this.depObjectSourceText.Text = "codeEditorControl1";
            this.depObjectSourceText.WhitespaceColor = SystemColors.ControlDark;
            this.depObjectSourceText.TextChanged += new EventHandler(this.depObjectSourceText_TextChanged);
            // 
            // dependencyDetailsList
            // 
            this.dependencyDetailsList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6});
            this.dependencyDetailsList.Dock = DockStyle.Fill;
            this.dependencyDetailsList.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            this.dependencyDetailsList.FullRowSelect = true;
            listViewGroup1.Header = "Forms";
            listViewGroup1.Name = "Form";
            listViewGroup2.Header = "Tables";
            listViewGroup2.Name = "Table";
            listViewGroup3.Header = "Codeunits";
            listViewGroup3.Name = "Codeunit";
            listViewGroup4.Header = "Reports";
            listViewGroup4.Name = "Report";
            listViewGroup5.Header = "Dataports";
            listViewGroup5.Name = "Dataport";
            listViewGroup6.Header = "XMLPorts";
            listViewGroup6.Name = "XMLport";
            this.dependencyDetailsList.Groups.AddRange(new ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5,
            listViewGroup6});
            this.dependencyDetailsList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.dependencyDetailsList.HideSelection = false;
            this.dependencyDetailsList.Location = new Point(0, 24);
            this.dependencyDetailsList.MultiSelect = false;
            this.dependencyDetailsList.Name = "dependencyDetailsList";
            this.dependencyDetailsList.Size = new Size(633, 190);
            this.dependencyDetailsList.TabIndex = 11;
            this.dependencyDetailsList.UseCompatibleStateImageBehavior = false;
            this.dependencyDetailsList.View = View.Details;
            this.dependencyDetailsList.DoubleClick += new EventHandler(this.dependencyDetailsList_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Object";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Line No.";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dependencyDetailsList);
            this.splitContainer1.Panel1.Controls.Add(this.viewDependencyPageCaption);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.depObjectSourceText);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Size = new Size(633, 394);
            this.splitContainer1.SplitterDistance = 214;
            this.splitContainer1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnSaveChanges});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(633, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSaveChanges.Image = NavisionIDE.Properties.Resources.saveHS;
            this.btnSaveChanges.ImageTransparentColor = Color.Magenta;
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new Size(23, 22);
            this.btnSaveChanges.Text = "Save Changes";
            this.btnSaveChanges.Click += new EventHandler(this.btnSaveChanges_Click);
            // 
            // ViewObjectUsageControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ViewObjectUsageControl";
            this.Size = new Size(633, 394);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Ascend.Windows.Forms.GradientCaption viewDependencyPageCaption;
        private ColumnHeader columnHeader6;
        private Fireball.Syntax.SyntaxDocument syntaxDocument1;
        private Fireball.Windows.Forms.CodeEditorControl depObjectSourceText;
        /// <summary>
        /// Its columns are Object, Line No. and Line Text, in the order rows add their sub-items.
        /// </summary>
        private ListView dependencyDetailsList;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private SplitContainer splitContainer1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSaveChanges;
    }
}
