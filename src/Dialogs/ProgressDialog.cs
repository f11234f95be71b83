using System;
using System.Drawing;
using System.Windows.Forms;

namespace NavisionIDE.Dialogs
{
	/// <summary>
	/// Shows the progress of a long loop that runs on the UI thread. Callers make it a child of
	/// the first open form (TopLevel = false, Parent) before Show, so it centres itself within its
	/// Parent when loaded, and SetStep repaints at once.
	/// </summary>
	public class ProgressDialog : Form
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.ProgressBar progressBar1;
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
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.messageLabel.Location = new System.Drawing.Point(12, 9);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(366, 32);
			this.messageLabel.TabIndex = 0;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(12, 48);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(366, 20);
			this.progressBar1.TabIndex = 1;
			// 
			// ProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// The caption is set before the size: a form without ControlBox and without text has
			// no title bar, and a caption added later would take its height from the client area.
			this.Text = "Progress";
			this.ControlBox = false;
			this.ClientSize = new System.Drawing.Size(390, 80);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ProgressDialog_Load);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;

		private bool showProgress;

		/// <summary>
		/// With showProgress the bar runs from 0 to maximum; without it (no count known) the bar
		/// is hidden and only the message shows.
		/// </summary>
		public ProgressDialog(string caption, bool showProgress, int maximum)
		{
			InitializeComponent();
			this.Text = caption;
			this.showProgress = showProgress;
			this.progressBar1.Minimum = 0;
			this.progressBar1.Maximum = maximum;
			this.progressBar1.Visible = showProgress;
		}

		/// <summary>
		/// Shows the message (one or two lines) and moves the bar to step.
		/// </summary>
		public void SetStep(string message, int step)
		{
			this.messageLabel.Text = message;
			this.messageLabel.Refresh();
			if (this.showProgress)
			{
				this.progressBar1.Value = step;
				this.progressBar1.Refresh();
			}
		}

		/// <summary>
		/// Shows the message only.
		/// </summary>
		public void SetStep(string message)
		{
			this.messageLabel.Text = message;
			this.messageLabel.Refresh();
		}

		private void ProgressDialog_Load(object sender, EventArgs e)
		{
			// StartPosition does not place a form that is not top-level, so it is centred here.
			if (this.Parent != null)
			{
				this.Location = new Point((this.Parent.ClientSize.Width - this.Width) / 2, (this.Parent.ClientSize.Height - this.Height) / 2);
			}
		}
	}
}
