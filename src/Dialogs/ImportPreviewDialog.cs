/*
 * Shows a grid bound to the caller's list of objects, where the user ticks the objects to import
 * and picks, with two radio buttons, whether existing objects are replaced or skipped. The grid
 * edits the passed objects in place, so each tick lands in the Selected property of the caller's
 * own instances. ImportAction is read from this form after it closes. OK commits any pending cell
 * edit before it sets DialogResult, and Cancel closes through its own DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.Dialogs
{
	/// <summary>
	/// Lists the objects read from an import file; the ticked ones (NavisionObject.Selected) are
	/// imported, and ImportAction tells what happens to objects the solution already has.
	/// </summary>
	public class ImportPreviewDialog : Form
	{
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.GroupBox actionGroupBox;
		private System.Windows.Forms.RadioButton replaceRadioButton;
		private System.Windows.Forms.RadioButton skipRadioButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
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
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.actionGroupBox = new System.Windows.Forms.GroupBox();
			this.replaceRadioButton = new System.Windows.Forms.RadioButton();
			this.skipRadioButton = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.actionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.Size = new System.Drawing.Size(660, 300);
			this.dataGridView1.TabIndex = 0;
			// 
			// actionGroupBox
			// 
			this.actionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.actionGroupBox.Controls.Add(this.replaceRadioButton);
			this.actionGroupBox.Controls.Add(this.skipRadioButton);
			this.actionGroupBox.Location = new System.Drawing.Point(12, 318);
			this.actionGroupBox.Name = "actionGroupBox";
			this.actionGroupBox.Size = new System.Drawing.Size(660, 68);
			this.actionGroupBox.TabIndex = 1;
			this.actionGroupBox.TabStop = false;
			this.actionGroupBox.Text = "Objects that already exist in the solution";
			// 
			// replaceRadioButton
			// 
			this.replaceRadioButton.AutoSize = true;
			this.replaceRadioButton.Checked = true;
			this.replaceRadioButton.Location = new System.Drawing.Point(12, 19);
			this.replaceRadioButton.Name = "replaceRadioButton";
			this.replaceRadioButton.Size = new System.Drawing.Size(150, 17);
			this.replaceRadioButton.TabIndex = 0;
			this.replaceRadioButton.TabStop = true;
			this.replaceRadioButton.Text = "Import and replace";
			this.replaceRadioButton.UseVisualStyleBackColor = true;
			// 
			// skipRadioButton
			// 
			this.skipRadioButton.AutoSize = true;
			this.skipRadioButton.Location = new System.Drawing.Point(12, 42);
			this.skipRadioButton.Name = "skipRadioButton";
			this.skipRadioButton.Size = new System.Drawing.Size(150, 17);
			this.skipRadioButton.TabIndex = 1;
			this.skipRadioButton.Text = "Skip existing";
			this.skipRadioButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(516, 396);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(597, 396);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ImportPreviewDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(684, 431);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.actionGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MinimizeBox = false;
			this.Name = "ImportPreviewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Objects";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.actionGroupBox.ResumeLayout(false);
			this.actionGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		public ImportPreviewDialog(List<NavisionObject> objects)
		{
			InitializeComponent();
			// The columns have to exist before DataSource is set; with AutoGenerateColumns turned
			// off, the binding fills only these six columns and adds none of its own.
			this.InitGridColumns();
			this.dataGridView1.DataSource = objects;
		}

		public ObjectsImportAction ImportAction
		{
			get
			{
				// Replace starts checked, so if the user leaves the choice alone the result is
				// ImportAndReplace.
				if (this.skipRadioButton.Checked)
				{
					return ObjectsImportAction.SkipExisting;
				}
				return ObjectsImportAction.ImportAndReplace;
			}
		}

		private void InitGridColumns()
		{
			// Only the check box is editable; it writes straight to NavisionObject.Selected.
			this.dataGridView1.AutoGenerateColumns = false;
			DataGridViewColumn column = new DataGridViewCheckBoxColumn();
			column.DataPropertyName = "Selected";
			column.Name = "Import";
			column.Width = 50;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "ObjectType";
			column.Name = "Type";
			column.ReadOnly = true;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "ObjectID";
			column.Name = "ID";
			column.ReadOnly = true;
			column.Width = 60;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "ObjectName";
			column.Name = "Name";
			column.ReadOnly = true;
			column.Width = 180;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "VersionList";
			column.Name = "Version List";
			column.ReadOnly = true;
			column.Width = 150;
			dataGridView1.Columns.Add(column);
			column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = "ModificationDate";
			column.Name = "Date";
			column.ReadOnly = true;
			// The "d" format shows the current culture's short date with no time part.
			column.DefaultCellStyle.Format = "d";
			dataGridView1.Columns.Add(column);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// A check box clicked last is still in edit; commit it so Selected holds the value.
			this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
			// EndEdit closes the cell editor after the value is committed; setting DialogResult
			// afterwards then closes the modal form.
			this.dataGridView1.EndEdit();
			this.DialogResult = DialogResult.OK;
		}
	}
}
