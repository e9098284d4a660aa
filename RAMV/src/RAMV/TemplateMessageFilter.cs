/*
 * Application-wide message filter that swallows two particular window messages when they target a
 * ComboBox; all other messages pass through unchanged.
 */
using System.Windows.Forms;

namespace RAMV
{
    public class TemplateMessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == 0x0204) || (m.Msg == 0x0206))
            {
                if (Control.FromChildHandle(m.HWnd) is ComboBox)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
    }
}
