using Microsoft.Win32;
using ResourceHandler;
using RAMV.DataStorage;
using System.Windows.Forms;
using RAMV.Convert;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using DatFileIntegration;
using DataHandler;
using DataHandler.DataTableAdapters;

namespace RAMV.Archive
{
    public class test
    {
        /// <summary>
        /// Constructing a test also constructs a CImportXML.
        /// </summary>
        CImportXML im = new CImportXML();

        public void add()
        {
        }
    }
}
