/*
 * Blocks right-button press and double-click messages aimed at combo boxes.
 */
using System.Windows;
using System.Windows.Forms;

namespace RAMV
{
    public class PanelMessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == 0x0204) || (m.Msg == 0x0206))//WM_RBUTTONDOWN or WM_RBUTTONDBLCLK
            {
                Control ctrl = Control.FromChildHandle(m.HWnd);
                // Returning true consumes the message; all other controls still receive it.
                if (ctrl is ComboBox)
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}
