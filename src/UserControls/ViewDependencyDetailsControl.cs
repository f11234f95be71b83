/*
 * Shows one object's dependencies in a grouped list above a read-only code editor holding that
 * object's text. SetNavisionObject loads the text and caption, and SetDependencies adds rows that
 * keep their line number in Tag. A double click scrolls the editor to that line and marks it with
 * the breakpoint colours set in the constructor. SetDependencies only adds rows and never clears
 * the list, so calling it twice lists each dependency twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE
{
    /// <summary>
    /// Lists the objects an object depends on, one row per dependency and line, above the
    /// object's own text.
    /// </summary>
    public partial class ViewDependencyDetailsControl : UserControl
    {
        NavisionObject navisionObject = null;

        public ViewDependencyDetailsControl()
        {
            InitializeComponent();
            // The breakpoint colours act as the highlight for the line picked in the list: yellow
            // with black text.
            depObjectSourceText.BreakPointBackColor = Color.Yellow;
            depObjectSourceText.BreakPointForeColor = Color.Black;
            depObjectSourceText.ReadOnly = true;
        }

        public void SetSyntaxFile(String syntaxFileName)
        {
            depObjectSourceText.Document.SyntaxFile = syntaxFileName;
        }

        public void SetNavisionObject(NavisionObject navisionObject)
        {
            this.navisionObject = navisionObject;
            depObjectSourceText.Document.Text = navisionObject.ObjectText;
            // For example, a codeunit named Sales gives the caption Dependencies of (Codeunit
            // "Sales").
            viewDependencyPageCaption.Text = string.Format("Dependencies of ({0} \"{1}\")", navisionObject.ObjectType, navisionObject.ObjectName);
        }

        /// <summary>
        /// Adds a row for every line of the analysed object that uses each dependency. Call
        /// SetNavisionObject first: the line texts come from its object text.
        /// </summary>
        public void SetDependencies(SortedDictionary<string, ObjectDependency> dependencies)
        {
            // FindDependencies counts the lines of the object text split on "\n" from 1, so line
            // number n is element n - 1 here and row n - 1 in the editor.
            String[] lines = navisionObject.ObjectText.Split("\n".ToCharArray());
            ListViewItem item;

            foreach (ObjectDependency objDep in dependencies.Values)
            {
                foreach (int lineNumber in objDep.WhereIsUsed)
                {
                    if (objDep.DependsOnObject == null)
                    {
                        // ObjectName then ends in "{Not found}"; the key tells which object.
                        item = new ListViewItem(objDep.ObjectKey + " " + objDep.ObjectName);
                    }
                    else
                    {
                        item = new ListViewItem(objDep.ObjectName);
                        // The lookup uses the group names set in InitializeComponent; a type with
                        // no group of that name leaves the item ungrouped.
                        item.Group = dependencyDetailsList.Groups[objDep.DependsOnObject.ObjectType];
                    }
                    item.SubItems.Add(lineNumber.ToString());
                    // Splitting CRLF text on '\n' alone leaves a trailing '\r' on each line, which
                    // TrimEnd removes.
                    item.SubItems.Add(lines[lineNumber - 1].TrimEnd('\r'));
                    // Tag keeps the one-based line number for the double-click handler.
                    item.Tag = lineNumber;
                    dependencyDetailsList.Items.Add(item);
                }
            }
        }

        private void dependencyDetailsList_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so element 0 is the single selected row.
            int lineNumber = (int)dependencyDetailsList.SelectedItems[0].Tag;
            // Going to the last row first leaves the target row near the top of the view.
            depObjectSourceText.GotoLine(depObjectSourceText.Document.Count - 1);
            // Editor rows count from 0, so line n is row n - 1.
            depObjectSourceText.GotoLine(lineNumber - 1);
            // Clearing first leaves only the chosen row marked.
            depObjectSourceText.Document.ClearBreakpoints();
            // After GotoLine the caret sits on the target row, so that row gets the breakpoint
            // colours.
            depObjectSourceText.Caret.CurrentRow.Breakpoint = true;
        }
    }

    partial class ViewDependencyDetailsControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.depObjectSourceText = new Fireball.Windows.Forms.CodeEditorControl();
            this.dependencyDetailsList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            // depObjectSourceText
            // 
            this.depObjectSourceText.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
            this.depObjectSourceText.AutoListPosition = null;
            this.depObjectSourceText.AutoListSelectedText = "a123";
            this.depObjectSourceText.AutoListVisible = false;
            this.depObjectSourceText.CopyAsRTF = false;
            this.depObjectSourceText.Dock = DockStyle.Fill;
            this.depObjectSourceText.FontName = "Consolas";
            this.depObjectSourceText.FontSize = 9F;
            this.depObjectSourceText.InfoTipCount = 1;
            this.depObjectSourceText.InfoTipPosition = null;
            this.depObjectSourceText.InfoTipSelectedIndex = 1;
            this.depObjectSourceText.InfoTipVisible = false;
            this.depObjectSourceText.Location = new Point(0, 0);
            this.depObjectSourceText.LockCursorUpdate = false;
            this.depObjectSourceText.Name = "depObjectSourceText";
            this.depObjectSourceText.Saved = false;
            this.depObjectSourceText.ShowScopeIndicator = false;
            this.depObjectSourceText.Size = new Size(633, 176);
            this.depObjectSourceText.SmoothScroll = false;
            this.depObjectSourceText.SplitviewH = -4;
            this.depObjectSourceText.SplitviewV = -4;
            this.depObjectSourceText.TabGuideColor = Color.FromArgb(228, 231, 235);
            this.depObjectSourceText.TabIndex = 0;
            this.depObjectSourceText.Text = "codeEditorControl1";
            this.depObjectSourceText.WhitespaceColor = SystemColors.ControlDark;
            // 
            // dependencyDetailsList
            // 
            this.dependencyDetailsList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.dependencyDetailsList.Dock = DockStyle.Fill;
            this.dependencyDetailsList.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            this.dependencyDetailsList.FullRowSelect = true;
            // The group names are the object types as read from the object text.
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
            // columnHeader1
            // 
            this.columnHeader1.Text = "Object";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Line No.";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Line Text";
            this.columnHeader3.Width = 400;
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
            this.splitContainer1.Size = new Size(633, 394);
            this.splitContainer1.SplitterDistance = 214;
            this.splitContainer1.TabIndex = 1;
            // 
            // ViewDependencyDetailsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ViewDependencyDetailsControl";
            this.Size = new Size(633, 394);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Ascend.Windows.Forms.GradientCaption viewDependencyPageCaption;
        private Fireball.Windows.Forms.CodeEditorControl depObjectSourceText;
        private ListView dependencyDetailsList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private SplitContainer splitContainer1;
    }
}
