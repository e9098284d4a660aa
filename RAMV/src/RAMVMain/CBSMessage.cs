/*
 * Shows a small fixed-size dialog with an icon and two read-only rich-text messages, and hands the
 * user's choice back through DialogResult. On load it takes the window icon and picture from
 * global settings and fills each text box from a resource string. The two buttons only set OK or
 * Cancel and close, so a caller using ShowDialog reads the answer from its return value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RAMV;
using RAMV.ConfigurationSettings;
using RAMV.GlobalSettings;
using f;

namespace RAMVMain
{
    public partial class CBSMessage : Form
    {
        private CResourceManger m_oResourceManger;
        public CBSMessage()
        {
            InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();
        }

        private void CBSMessage_Load(object sender, EventArgs e)
        {
            this.Icon = CGlobalSettings.GetProjectIcon();
            // The picture path is the resources folder joined directly to a file name, and
            // Image.FromFile throws if that file is absent.
            pictureBox1.Image = Image.FromFile(CGlobalSettings.GetResourcesFolder() + dp.aeb());
            rtfWebProxyHelpContent_1.Font = new System.Drawing.Font(dp.zp(), 9.0f, (System.Drawing.FontStyle.Regular));
            // The Rtf setter accepts only well-formed RTF, so each resource text is placed between
            // the same opening and closing fragments.
            rtfWebProxyHelpContent_1.Rtf = dp.aec() + m_oResourceManger.GetResourceString(dp.aed(), dp.aee()) + dp.aef();
            rtfWebProxyHelpContent_2.Font = new System.Drawing.Font(dp.zp(), 9.0f, (System.Drawing.FontStyle.Regular));
            rtfWebProxyHelpContent_2.Rtf = dp.aec() + m_oResourceManger.GetResourceString(dp.aeg(), dp.aeh()) + dp.aef();                    
        }

        private void btnEnterCBSDetails_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }      

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
