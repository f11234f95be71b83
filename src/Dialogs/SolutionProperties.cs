/*
 * A modal dialog whose three properties read the controls directly, so they hold whatever is
 * currently typed or selected rather than a copy taken when the dialog closes. InitNewSolution
 * resets the controls before the form is shown. The Cancel button and Escape return Cancel, while
 * OK closes the form only after the check in okButton_Click passes.
 */
using System;
using System.Windows.Forms;

namespace NavisionIDE
{
	/// <summary>
	/// Asks for the name, parent folder and type of a new solution. OK is refused while the name
	/// or the folder is empty.
	/// </summary>
	public class SolutionProperties : Form
	{
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label folderLabel;
		private System.Windows.Forms.TextBox folderTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.ComboBox typeComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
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
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.folderLabel = new System.Windows.Forms.Label();
			this.folderTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.typeLabel = new System.Windows.Forms.Label();
			this.typeComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(12, 15);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "Name:";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.nameTextBox.Location = new System.Drawing.Point(80, 12);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(322, 20);
			this.nameTextBox.TabIndex = 1;
			// 
			// folderLabel
			// 
			this.folderLabel.AutoSize = true;
			this.folderLabel.Location = new System.Drawing.Point(12, 43);
			this.folderLabel.Name = "folderLabel";
			this.folderLabel.Size = new System.Drawing.Size(39, 13);
			this.folderLabel.TabIndex = 2;
			this.folderLabel.Text = "Folder:";
			// 
			// folderTextBox
			// 
			this.folderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.folderTextBox.Location = new System.Drawing.Point(80, 40);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.Size = new System.Drawing.Size(241, 20);
			this.folderTextBox.TabIndex = 3;
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseButton.Location = new System.Drawing.Point(327, 38);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(75, 23);
			this.browseButton.TabIndex = 4;
			this.browseButton.Text = "Browse...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new System.Drawing.Point(12, 71);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(34, 13);
			this.typeLabel.TabIndex = 5;
			this.typeLabel.Text = "Type:";
			// 
			// typeComboBox
			// 
			this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typeComboBox.Items.AddRange(new object[] {
			"FileSystem"});
			this.typeComboBox.Location = new System.Drawing.Point(80, 68);
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.Size = new System.Drawing.Size(160, 21);
			this.typeComboBox.TabIndex = 6;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(246, 106);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(327, 106);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// SolutionProperties
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(414, 141);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.folderLabel);
			this.Controls.Add(this.folderTextBox);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.typeComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SolutionProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Solution Properties";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;

		public SolutionProperties()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears the fields for a new solution; FileSystem is the only type offered.
		/// </summary>
		public void InitNewSolution()
		{
			this.nameTextBox.Text = "";
			this.folderTextBox.Text = "";
			// Index 0 is the single item "FileSystem" added in InitializeComponent; without this,
			// SolutionType would return null.
			this.typeComboBox.SelectedIndex = 0;
		}

		public string SolutionName
		{
			get { return this.nameTextBox.Text; }
		}

		/// <summary>
		/// The parent folder; the solution's own folder is made under it with the solution's name.
		/// </summary>
		public string SolutionFolder
		{
			get { return this.folderTextBox.Text; }
		}

		public string SolutionType
		{
			// The "as string" cast yields null while nothing is selected, for example before
			// InitNewSolution has run.
			get { return this.typeComboBox.SelectedItem as string; }
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			// Seeding SelectedPath with the typed text opens the browser at that folder.
			this.folderBrowserDialog1.SelectedPath = this.folderTextBox.Text;
			if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// Only an OK result replaces the typed folder; cancelling the browser leaves the
				// text as it was.
				this.folderTextBox.Text = this.folderBrowserDialog1.SelectedPath;
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Trim makes a name or folder of only spaces count as empty; returning without setting
			// DialogResult keeps the dialog open.
			if (this.nameTextBox.Text.Trim() == "" || this.folderTextBox.Text.Trim() == "")
			{
				MessageBox.Show(this, "Enter the solution name and folder.", "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Setting DialogResult closes the modal form, and ShowDialog returns OK to its caller.
			this.DialogResult = DialogResult.OK;
		}
	}
}
