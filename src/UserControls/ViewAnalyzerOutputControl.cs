/*
 * Fills a details-view list once, in the constructor, from the analyzer's result list; entries
 * added to that list later are not shown. Each row holds the object's short key and name, the
 * one-based line number, the trimmed line text, and the resolved table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.UserControls
{
	/// <summary>
	/// Lists the entries an analyzer found: one row per object line.
	/// </summary>
	public class ViewAnalyzerOutputControl : UserControl
	{
		private ListView resultList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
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
			this.resultList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// resultList
			// 
			this.resultList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this.resultList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resultList.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
			this.resultList.FullRowSelect = true;
			this.resultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.resultList.HideSelection = false;
			this.resultList.Location = new System.Drawing.Point(0, 0);
			this.resultList.MultiSelect = false;
			this.resultList.Name = "resultList";
			this.resultList.Size = new System.Drawing.Size(667, 386);
			this.resultList.TabIndex = 0;
			this.resultList.UseCompatibleStateImageBehavior = false;
			this.resultList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Object";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Line No.";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Line Text";
			this.columnHeader3.Width = 300;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Table";
			this.columnHeader4.Width = 120;
			// 
			// ViewAnalyzerOutputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.resultList);
			this.Name = "ViewAnalyzerOutputControl";
			this.Size = new System.Drawing.Size(667, 386);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		public ViewAnalyzerOutputControl(List<AnalyzerEntry> result)
		{
			InitializeComponent();
			// Rows keep the order of the result list.
			foreach (AnalyzerEntry entry in result)
			{
				ListViewItem item = new ListViewItem(entry.SourceObject.ShortObjectKey + " " + entry.SourceObject.ObjectName);
				// LineNo is an index into SourceObject.Lines; the list shows it counted from 1.
				item.SubItems.Add((entry.LineNo + 1).ToString());
				item.SubItems.Add(entry.LineText.Trim());
				if (entry.BelongsToTable != null)
				{
					item.SubItems.Add(entry.BelongsToTable.ShortObjectKey + " " + entry.BelongsToTable.ObjectName);
				}
				else
				{
					// An empty cell keeps the Table column blank when no table was resolved.
					item.SubItems.Add("");
				}
				resultList.Items.Add(item);
			}
		}
	}
}
