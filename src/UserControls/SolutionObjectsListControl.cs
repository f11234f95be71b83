using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.UserControls
{
	/// <summary>
	/// A grid of all objects of a solution, with the object context menu on its rows.
	/// </summary>
	public class SolutionObjectsListControl : UserControl
	{
		private DataGridView dataGridView1;
		private ContextMenuStrip objectMenu;
		private NavisionSolution solution;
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
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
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
			this.dataGridView1.MultiSelect = true;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(667, 386);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
			// 
			// SolutionObjectsListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Name = "SolutionObjectsListControl";
			this.Size = new System.Drawing.Size(667, 386);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Shows the solution's objects; objectMenu becomes the grid's context menu and is disposed
		/// by UnassignObjectMenu.
		/// </summary>
		public SolutionObjectsListControl(NavisionSolution solution, ContextMenuStrip objectMenu)
		{
			InitializeComponent();
			this.InitGridColumns();
			this.solution = solution;
			this.RefreshObjects();
			this.objectMenu = objectMenu;
			this.objectMenu.Opening += new CancelEventHandler(objectMenu_Opening);
			this.dataGridView1.ContextMenuStrip = this.objectMenu;
		}

		/// <summary>
		/// Lists the solution's objects as they are now.
		/// </summary>
		public void RefreshObjects()
		{
			// The grid holds the objects themselves: the menu handlers read DataBoundItem as a
			// NavisionObject.
			List<NavisionObject> list = new List<NavisionObject>();
			list.AddRange(solution.Objects.Values);
			this.dataGridView1.DataSource = list;
		}

		/// <summary>
		/// Detaches the object menu from the grid and disposes it.
		/// </summary>
		public void UnassignObjectMenu()
		{
			this.dataGridView1.ContextMenuStrip = null;
			this.objectMenu.Opening -= new CancelEventHandler(objectMenu_Opening);
			this.objectMenu.Dispose();
		}

		private void InitGridColumns()
		{
			this.dataGridView1.AutoGenerateColumns = false;
			AddColumn("ObjectType", "Type");
			AddColumn("ObjectID", "ID");
			AddColumn("ObjectName", "Name");
			AddColumn("VersionList", "Version List");
			AddColumn("ModificationDate", "Date").DefaultCellStyle.Format = "d";
			AddColumn("ModificationTime", "Time");
			DataGridViewColumn column = new DataGridViewCheckBoxColumn();
			column.DataPropertyName = "Modified";
			column.Name = "Modified";
			column.ReadOnly = true;
			dataGridView1.Columns.Add(column);
			dataGridView1.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		private DataGridViewColumn AddColumn(string propertyName, string name)
		{
			DataGridViewColumn column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = propertyName;
			column.Name = name;
			column.ReadOnly = true;
			dataGridView1.Columns.Add(column);
			return column;
		}

		void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A right click on a row outside the selection makes that row the only selected one,
			// so the menu acts on the row under the mouse.
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !dataGridView1.Rows[e.RowIndex].Selected)
			{
				dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
			}
		}

		void objectMenu_Opening(object sender, CancelEventArgs e)
		{
			if (dataGridView1.CurrentRow == null)
			{
				e.Cancel = true;
				return;
			}
			NavisionObject obj = dataGridView1.CurrentRow.DataBoundItem as NavisionObject;
			// Most menu items read the object from the menu's Tag; Set as Source/Destination read
			// the selected node of the solution tree.
			objectMenu.Tag = obj;
			if (obj.Node != null && obj.Node.TreeView != null)
			{
				obj.Node.TreeView.SelectedNode = obj.Node;
			}
		}
	}
}
