/*
 * Shows a table's fields in a read-only grid above a read-only code editor. The constructor taking
 * a dictionary copies its values to a list, wraps them in a sortable binding view ordered by
 * FieldId, and binds it to three hand-built columns. Entering a row loads that field's definition
 * text into the editor and returns to its first line. The parameterless constructor only builds
 * the controls, leaving the grid unbound and the editor without the syntax file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NavisionIDE.Tools;
using Equin.ApplicationFramework;
using System.IO;

namespace NavisionIDE.UserControls
{
	public class FieldsListControl : UserControl
	{
		private SplitContainer splitContainer1;
		private DataGridView dataGridView1;
		private Fireball.Windows.Forms.CodeEditorControl sourceCode;
		private BindingListView<NavisionField> listView;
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
			this.components = new System.ComponentModel.Container();
      		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();			
			this.sourceCode = new Fireball.Windows.Forms.CodeEditorControl();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.sourceCode);			
			this.splitContainer1.Size = new System.Drawing.Size(667, 386);
			this.splitContainer1.SplitterDistance = 179;
			this.splitContainer1.TabIndex = 0;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.Size = new System.Drawing.Size(667, 179);
			this.dataGridView1.TabIndex = 0;
			// 
			// sourceCode
			// 
			this.sourceCode.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
			this.sourceCode.AutoListPosition = null;
			this.sourceCode.AutoListSelectedText = "a123";
			this.sourceCode.AutoListVisible = false;			
			this.sourceCode.CopyAsRTF = false;
			this.sourceCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceCode.FontName = "Consolas";
			this.sourceCode.FontSize = 9F;
			this.sourceCode.InfoTipCount = 1;
			this.sourceCode.InfoTipPosition = null;
			this.sourceCode.InfoTipSelectedIndex = 1;
			this.sourceCode.InfoTipVisible = false;
			this.sourceCode.Location = new System.Drawing.Point(0, 0);
			this.sourceCode.LockCursorUpdate = false;
			this.sourceCode.Name = "sourceCode";
			this.sourceCode.Saved = false;
			this.sourceCode.ShowScopeIndicator = false;
			this.sourceCode.Size = new System.Drawing.Size(667, 203);
			this.sourceCode.SmoothScroll = false;
			this.sourceCode.SplitviewH = -4;
			this.sourceCode.SplitviewV = -4;
			this.sourceCode.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(243)))), ((int)(((byte)(234)))));
			this.sourceCode.TabIndex = 3;
			this.sourceCode.Text = "codeEditorControl1";
			this.sourceCode.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
			// 
			// FieldsListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "FieldsListControl";
			this.Size = new System.Drawing.Size(667, 386);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();			
			this.ResumeLayout(false);
		}		

		private System.ComponentModel.IContainer components = null;
		
		public FieldsListControl()		
		{		
			InitializeComponent();		
		}

		public FieldsListControl(Dictionary<int, NavisionField> fields)
		{
			InitializeComponent();
			// Columns are added, and auto-generation turned off, before DataSource is set; binding
			// first would add a column for every property of NavisionField.
			this.InitGridColumns();
			List<NavisionField> list = new List<NavisionField>();
			list.AddRange(fields.Values);
			this.listView = new BindingListView<NavisionField>(list);
			// The sort is named by the same property string that the ID column binds to.
			this.listView.ApplySort("FieldId");
			this.dataGridView1.DataSource = this.listView;
			this.dataGridView1.RowEnter += new DataGridViewCellEventHandler(dataGridView1_RowEnter);
			// set vars for the text editor...					
			this.sourceCode.Document.SyntaxFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Navision.syn";
		}

		private void InitGridColumns()
		{
			this.dataGridView1.AutoGenerateColumns = false;
			DataGridViewColumn column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "FieldId";
			column.Name = "ID";
			column.ReadOnly = true;
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "FieldName";
			column.Name = "FieldName";
			column.ReadOnly = true;
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "FieldType";
			column.Name = "Type";
			column.ReadOnly = true;
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridView1.Columns.Add(column);
		}

		void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dgv = sender as DataGridView;
						
			// Rows of the bound grid hold ObjectView wrappers from the binding view, so the field
			// is reached through view.Object.
			DataGridViewRow row = dgv.Rows[e.RowIndex];
			ObjectView<NavisionField> view = row.DataBoundItem as ObjectView<NavisionField>;
			NavisionField field = view.Object;
			if(field != null)
			{
				this.sourceCode.Document.Text = field.Definition;
				this.sourceCode.ReadOnly = true;				
				// Moves back to the start so the scroll position from the previous field does not
				// carry over.
				this.sourceCode.GotoLine(0);
			}
		}
	}
}
