/*
 * Shows a fixed-size about dialog whose caption, heading and version line are filled from this
 * assembly's product attribute and version number. The OK button is both the accept and the cancel
 * button, so Enter and Escape each close the dialog with DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace NavisionIDE.Tools
{
	/// <summary>
	/// The about box: product name and version of this assembly and a short description.
	/// </summary>
	public class AboutBox1 : Form
	{
		private System.Windows.Forms.Label productNameLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.Button okButton;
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
			this.productNameLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productNameLabel
			// 
			this.productNameLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
			this.productNameLabel.Location = new System.Drawing.Point(12, 12);
			this.productNameLabel.Name = "productNameLabel";
			this.productNameLabel.Size = new System.Drawing.Size(316, 24);
			this.productNameLabel.TabIndex = 0;
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(12, 42);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(316, 17);
			this.versionLabel.TabIndex = 1;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Location = new System.Drawing.Point(12, 66);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(316, 48);
			this.descriptionLabel.TabIndex = 2;
			this.descriptionLabel.Text = "Edit, compare and analyse Navision C/AL objects exported as text, kept in solutions on the file system.";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(253, 122);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// AboutBox1
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(340, 157);
			this.Controls.Add(this.productNameLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.descriptionLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		public AboutBox1()
		{
			// The labels assigned below are created in InitializeComponent, so it has to run
			// first.
			InitializeComponent();
			Assembly assembly = typeof(AboutBox1).Assembly;
			AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
			this.productNameLabel.Text = product.Product;
			this.versionLabel.Text = "Version " + assembly.GetName().Version.ToString();
			this.Text = "About " + product.Product;
		}
	}
}
