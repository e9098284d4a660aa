using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using BRATEZA.CryptEngine;
using BRATEZA.Encryption;
using BRATEZA.Archive;
using BRATEZA.DataFileUtility;
using BRATEZA.ExceptionHandler;
using BRATEZA.RPSProUtility;
using BRATEZA.RPSProConfigurations;
using BRATEZA.BRATEZAControls;
using BRATEZA.GlobalSettings;
using BRATEZA.DataBaseManager;
using BRATEZA.UTIL;
using BRATEZA.Convert;
using BRATEZAGenericConverter;
using GridViewCheckBoxColumn = BRATEZA.BRATEZAControls.GridViewCheckBoxColumn;
using RPSCellular;


namespace BRATEZA.Archive
{
}
