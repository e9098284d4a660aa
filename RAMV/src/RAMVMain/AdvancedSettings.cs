using System.Drawing;
using System.Windows.Forms;

namespace RAMVMain
{
	/// <summary>
	/// One web service's URL in the advanced settings: a group with the URL label, its text box and the
	/// button that puts the default back. AdvancedSettingsMain sets the texts and handles the button.
	/// </summary>
	public class AdvancedSettings : UserControl
	{
		public GroupBox grpCloud;
		public Label lblUrl;
		public TextBox txtCloudUrl;
		public Button btnrestore;

		public AdvancedSettings()
		{
			grpCloud = new GroupBox { Location = new Point(0, 0), Size = new Size(600, 110) };
			lblUrl = new Label { Location = new Point(12, 30), Size = new Size(110, 20) };
			txtCloudUrl = new TextBox { Location = new Point(125, 27), Size = new Size(460, 20), MaxLength = 550 };
			btnrestore = new Button { Location = new Point(465, 65), Size = new Size(120, 23), UseVisualStyleBackColor = true };
			grpCloud.Controls.Add(lblUrl);
			grpCloud.Controls.Add(txtCloudUrl);
			grpCloud.Controls.Add(btnrestore);
			Controls.Add(grpCloud);
			Size = new Size(609, 120);
		}
	}
}
