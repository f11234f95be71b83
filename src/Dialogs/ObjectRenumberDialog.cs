/*
 * Shows an object's type, number and name, and puts the current number in the edit box as the
 * starting value. The OK handler stops at the first check that fails, shows a warning and leaves
 * the dialog open. Only when every check passes does it store the number and set DialogResult to
 * OK, so NewObjectId is meaningful only after that result.
 */
using System;
using System.Windows.Forms;
using NavisionIDE.Tools;

namespace NavisionIDE.Dialogs
{
	/// <summary>
	/// Asks for an object's new number. OK is refused for a number that is not a whole number
	/// from 1 up, for the object's own number, and for a number another object of the same type
	/// already has in its solution (NavisionSolution.RenumberObject throws on that).
	/// </summary>
	public class ObjectRenumberDialog : Form
	{
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Label typeValueLabel;
		private System.Windows.Forms.Label idLabel;
		private System.Windows.Forms.Label idValueLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label nameValueLabel;
		private System.Windows.Forms.Label newIdLabel;
		private System.Windows.Forms.TextBox newIdTextBox;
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
			this.typeLabel = new System.Windows.Forms.Label();
			this.typeValueLabel = new System.Windows.Forms.Label();
			this.idLabel = new System.Windows.Forms.Label();
			this.idValueLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameValueLabel = new System.Windows.Forms.Label();
			this.newIdLabel = new System.Windows.Forms.Label();
			this.newIdTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new System.Drawing.Point(12, 12);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(34, 13);
			this.typeLabel.TabIndex = 0;
			this.typeLabel.Text = "Type:";
			// 
			// typeValueLabel
			// 
			this.typeValueLabel.AutoSize = true;
			this.typeValueLabel.Location = new System.Drawing.Point(100, 12);
			this.typeValueLabel.Name = "typeValueLabel";
			this.typeValueLabel.Size = new System.Drawing.Size(0, 13);
			this.typeValueLabel.TabIndex = 1;
			// 
			// idLabel
			// 
			this.idLabel.AutoSize = true;
			this.idLabel.Location = new System.Drawing.Point(12, 34);
			this.idLabel.Name = "idLabel";
			this.idLabel.Size = new System.Drawing.Size(24, 13);
			this.idLabel.TabIndex = 2;
			this.idLabel.Text = "No.:";
			// 
			// idValueLabel
			// 
			this.idValueLabel.AutoSize = true;
			this.idValueLabel.Location = new System.Drawing.Point(100, 34);
			this.idValueLabel.Name = "idValueLabel";
			this.idValueLabel.Size = new System.Drawing.Size(0, 13);
			this.idValueLabel.TabIndex = 3;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(12, 56);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 4;
			this.nameLabel.Text = "Name:";
			// 
			// nameValueLabel
			// 
			this.nameValueLabel.AutoSize = true;
			this.nameValueLabel.Location = new System.Drawing.Point(100, 56);
			this.nameValueLabel.Name = "nameValueLabel";
			this.nameValueLabel.Size = new System.Drawing.Size(0, 13);
			this.nameValueLabel.TabIndex = 5;
			// 
			// newIdLabel
			// 
			this.newIdLabel.AutoSize = true;
			this.newIdLabel.Location = new System.Drawing.Point(12, 85);
			this.newIdLabel.Name = "newIdLabel";
			this.newIdLabel.Size = new System.Drawing.Size(50, 13);
			this.newIdLabel.TabIndex = 6;
			this.newIdLabel.Text = "New No.:";
			// 
			// newIdTextBox
			// 
			this.newIdTextBox.Location = new System.Drawing.Point(100, 82);
			this.newIdTextBox.Name = "newIdTextBox";
			this.newIdTextBox.Size = new System.Drawing.Size(100, 20);
			this.newIdTextBox.TabIndex = 7;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(156, 118);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 8;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(237, 118);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ObjectRenumberDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(324, 153);
			this.Controls.Add(this.typeLabel);
			this.Controls.Add(this.typeValueLabel);
			this.Controls.Add(this.idLabel);
			this.Controls.Add(this.idValueLabel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameValueLabel);
			this.Controls.Add(this.newIdLabel);
			this.Controls.Add(this.newIdTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjectRenumberDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Renumber Object";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;

		private NavisionObject navisionObject;
		/// <summary>
		/// Stays 0 unless OK passed every check.
		/// </summary>
		private int newObjectId;

		public ObjectRenumberDialog(NavisionObject obj)
		{
			InitializeComponent();
			this.navisionObject = obj;
			this.typeValueLabel.Text = obj.ObjectType;
			this.idValueLabel.Text = obj.ObjectID.ToString();
			this.nameValueLabel.Text = obj.ObjectName;
			this.newIdTextBox.Text = obj.ObjectID.ToString();
		}

		/// <summary>
		/// The new number, checked when OK was pressed.
		/// </summary>
		public int NewObjectId
		{
			get { return newObjectId; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			int id;
			// Text such as "12a" or an empty box fails to parse; "0" and "-5" parse but are then
			// refused by the id < 1 test.
			if (!int.TryParse(this.newIdTextBox.Text.Trim(), out id) || id < 1)
			{
				MessageBox.Show(this, "The new number must be a whole number from 1 up.", "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The object's own key is already in Objects, so without this test the duplicate check
			// below would reject the object's current number as "already exists".
			if (id == navisionObject.ObjectID)
			{
				MessageBox.Show(this, "The new number is the object's own number.", "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The same key RenumberObject builds: type plus the id padded to twelve digits.
			string newKey = navisionObject.ObjectType + id.ToString("000000000000");
			// For example, type T with id 50000 is looked up under the key "T000000050000".
			if (navisionObject.BelongsToSolution.Objects.ContainsKey(newKey))
			{
				MessageBox.Show(this, String.Format("{0} {1} already exists in the solution.", navisionObject.ObjectType, id), "Navision IDE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.newObjectId = id;
			this.DialogResult = DialogResult.OK;
		}
	}
}
