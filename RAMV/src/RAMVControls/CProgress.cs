using System.Drawing;
using System.Windows.Forms;
using RAMV.GlobalSettings;

namespace RAMV.RAMVControls
{
	/// <summary>
	/// A small window that shows how far a long job (export, import, backup, restore) has got: a
	/// line of text, a progress bar and a status line under it. The caller sets the values and
	/// refreshes it as the job goes on.
	/// </summary>
	public class CProgress : Form
	{
		private readonly Label lblProgressText;
		private readonly ProgressBar pbProgress;
		private readonly Label lblStatusText;

		public CProgress()
		{
			lblProgressText = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
			pbProgress = new ProgressBar { Location = new Point(12, 38), Size = new Size(360, 20), Minimum = 0, Maximum = 100 };
			lblStatusText = new Label { Location = new Point(12, 64), Size = new Size(360, 20) };

			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(384, 96);
			Icon = CGlobalSettings.GetProjectIcon();
			Controls.Add(lblProgressText);
			Controls.Add(pbProgress);
			Controls.Add(lblStatusText);
		}

		/// <summary>The text above the bar.</summary>
		public string ProgressText
		{
			get { return lblProgressText.Text; }
			set { lblProgressText.Text = value; }
		}

		/// <summary>The text under the bar.</summary>
		public string ProgressStatusText
		{
			get { return lblStatusText.Text; }
			set { lblStatusText.Text = value; }
		}

		public int ProgressMax
		{
			get { return pbProgress.Maximum; }
			set { pbProgress.Maximum = value; }
		}

		/// <summary>The bar's position; a value past the maximum shows a full bar.</summary>
		public int ProgressValue
		{
			get { return pbProgress.Value; }
			set { pbProgress.Value = System.Math.Max(pbProgress.Minimum, System.Math.Min(value, pbProgress.Maximum)); }
		}
	}
}
