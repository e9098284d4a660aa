/*
 * Creates a CImportXML instance with each test object; add has an empty body.
 */
using Microsoft.Win32;
using RAMV.DataStorage;
using System.Windows.Forms;
using RAMV.Encryption;
using RAMV.GlobalSettings;

namespace RAMV.Archive
{
    public class test
    {
        CImportXML im = new CImportXML();

        public void add()
        {
        }
    }
}
