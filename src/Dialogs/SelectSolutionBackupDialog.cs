/*
 * Fills a list with the names of the folders under the solution's Backup folder, in sorted order,
 * and returns the selected name. If the Backup folder does not exist, the list stays empty. OK
 * closes the dialog with DialogResult.OK even when nothing is selected, so callers must check
 * SelectedSolutionBackup for null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.Dialogs
{
	/// <summary>
	/// Lists the backups of a solution (the folders NavisionSolution.Backup makes under
	/// SolutionFolder\Backup) and lets the user pick one.
	/// </summary>
	public class SelectSolutionBackupDialog : Form
	{
		private System.Windows.Forms.Label backupsLabel;
		private System.Windows.Forms.ListBox backupsListBox;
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
			this.backupsLabel = new System.Windows.Forms.Label();
			this.backupsListBox = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// backupsLabel
			// 
			this.backupsLabel.AutoSize = true;
			this.backupsLabel.Location = new System.Drawing.Point(12, 9);
			this.backupsLabel.Name = "backupsLabel";
			this.backupsLabel.Size = new System.Drawing.Size(52, 13);
			this.backupsLabel.TabIndex = 0;
			this.backupsLabel.Text = "Backups:";
			// 
			// backupsListBox
			// 
			this.backupsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.backupsListBox.IntegralHeight = false;
			this.backupsListBox.Location = new System.Drawing.Point(12, 28);
			this.backupsListBox.Name = "backupsListBox";
			this.backupsListBox.Size = new System.Drawing.Size(290, 180);
			this.backupsListBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(146, 218);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(227, 218);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SelectSolutionBackupDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(314, 253);
			this.Controls.Add(this.backupsLabel);
			this.Controls.Add(this.backupsListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectSolutionBackupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Solution Backup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;

		public SelectSolutionBackupDialog(NavisionSolution solution)
		{
			InitializeComponent();
			// Backup names are "yyyy-MM-dd HH-mm-ss", so sorting by name sorts by time.
			DirectoryInfo backupDir = new DirectoryInfo(solution.SolutionFolder + "\\Backup");
			if (backupDir.Exists)
			{
				DirectoryInfo[] dis = backupDir.GetDirectories();
				string[] names = new string[dis.Length];
				for (int i = 0; i < dis.Length; i++)
				{
					names[i] = dis[i].Name;
				}
				// The sort is ascending, so the oldest backup appears at the top and the newest at
				// the bottom.
				Array.Sort(names);
				this.backupsListBox.Items.AddRange(names);
			}
		}

		/// <summary>
		/// The name of the chosen backup folder, or null when none is selected.
		/// </summary>
		public string SelectedSolutionBackup
		{
			get { return this.backupsListBox.SelectedItem as string; }
		}
	}
}
