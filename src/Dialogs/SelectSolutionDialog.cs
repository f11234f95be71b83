/*
 * Offers the open solutions in a list and returns the one picked. The list is filled only by the
 * AvailableSolutions setter, so the caller must set that property before showing the form. The
 * list items are the solution objects themselves: each one is shown by its ToString text, and
 * SelectedSolution hands back the object with no lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.Dialogs
{
	/// <summary>
	/// Lets the user pick one of the open solutions, as the target of Copy To and Move To.
	/// </summary>
	public class SelectSolutionDialog : Form
	{
		private System.Windows.Forms.Label solutionsLabel;
		private System.Windows.Forms.ListBox solutionsListBox;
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
			this.solutionsLabel = new System.Windows.Forms.Label();
			this.solutionsListBox = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// solutionsLabel
			// 
			this.solutionsLabel.AutoSize = true;
			this.solutionsLabel.Location = new System.Drawing.Point(12, 9);
			this.solutionsLabel.Name = "solutionsLabel";
			this.solutionsLabel.Size = new System.Drawing.Size(53, 13);
			this.solutionsLabel.TabIndex = 0;
			this.solutionsLabel.Text = "Solutions:";
			// 
			// solutionsListBox
			// 
			this.solutionsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.solutionsListBox.IntegralHeight = false;
			this.solutionsListBox.Location = new System.Drawing.Point(12, 28);
			this.solutionsListBox.Name = "solutionsListBox";
			this.solutionsListBox.Size = new System.Drawing.Size(290, 180);
			this.solutionsListBox.TabIndex = 1;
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
			// SelectSolutionDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(314, 253);
			this.Controls.Add(this.solutionsLabel);
			this.Controls.Add(this.solutionsListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectSolutionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Solution";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;

		private Dictionary<string, NavisionSolution> availableSolutions;

		public SelectSolutionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The solutions to choose from, keyed by name; setting it fills the list.
		/// </summary>
		public Dictionary<string, NavisionSolution> AvailableSolutions
		{
			get { return availableSolutions; }
			set
			{
				availableSolutions = value;
				// The list is cleared first, so setting the property again replaces the items
				// instead of adding to them. Only the dictionary's values are listed; its keys are
				// not shown.
				this.solutionsListBox.Items.Clear();
				foreach (NavisionSolution solution in availableSolutions.Values)
				{
					this.solutionsListBox.Items.Add(solution);
				}
			}
		}

		/// <summary>
		/// The chosen solution, or null when none is selected.
		/// </summary>
		public NavisionSolution SelectedSolution
		{
			get { return this.solutionsListBox.SelectedItem as NavisionSolution; }
		}
	}
}
