/*
 * Runs a ServicePack window as the program's main form until that window closes.
 */
using System;
using System.Windows.Forms;

namespace RPSServicePack
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ServicePack());
        }
    }
}
