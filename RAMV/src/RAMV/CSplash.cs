using System;
using System.Drawing;
using System.Windows.Forms;

namespace RAMV
{
	/// <summary>
	/// The start-up splash window of the main dialog: shown by Display, told what the start is doing by
	/// UpdateOperation, closed by Dismiss. It runs on the calling (UI) thread, so each update paints at once.
	/// </summary>
	public class CSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblOperation;

		public CSplash()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the splash, without a message loop of its own.
		/// </summary>
		public void Display()
		{
			if (!this.Visible)
			{
				this.Show();
			}
			this.Refresh();
		}

		/// <summary>
		/// Shows the step the start is at.
		/// </summary>
		public void UpdateOperation(string sOperation)
		{
			lblOperation.Text = sOperation;
			if (this.Visible)
			{
				lblOperation.Refresh();
			}
		}

		/// <summary>
		/// Closes the splash; a second call does nothing.
		/// </summary>
		public void Dismiss()
		{
			if (!this.IsDisposed)
			{
				this.Close();
				this.Dispose();
			}
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblOperation = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(20, 30);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 40);
			this.lblTitle.Text = Application.ProductName;
			// 
			// lblOperation
			// 
			this.lblOperation.Location = new System.Drawing.Point(20, 120);
			this.lblOperation.Name = "lblOperation";
			this.lblOperation.Size = new System.Drawing.Size(360, 40);
			// 
			// CSplash
			// 
			this.ClientSize = new System.Drawing.Size(400, 180);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblOperation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
