using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV.Archive
{
	/// <summary>
	/// A DSF file: the panels of a DSF export in one binary document. It starts with the file
	/// descriptor (number of table-of-contents entries and where the table stands), then the version
	/// tag, then one block per item, then the table of contents, whose entries name each block by key
	/// and item number. A RAM4 document holds per panel its data row, its PIF data and its notes, and
	/// the account rows of all panels; a RAM II document holds one panel under named entries.
	/// </summary>
	public class CDSFDocument
	{
		private const string VERSION_RAM4 = "RAM4";
		private const string VERSION_RAM2 = "RAM2";
		private const string KEY_PANEL_DATA = "PanelData";
		private const string KEY_PIF_DATA = "PifData";
		private const string KEY_PANEL_NOTES = "PanelNotes";
		private const string KEY_PANEL_ACCOUNT = "PanelAccount";
		private const string KEY_PRODUCT_ID = "ProductID";
		private const string KEY_PANEL_NAME = "PanelName";
		private const string KEY_PANEL_TYPE = "PanelType";
		private const string KEY_DESCRIPTION = "Description";
		private const string KEY_SYSTEM_NOTES = "SystemNotes";
		/// <summary>
		/// Dates are written as the DSF import reads them.
		/// </summary>
		private const string DATE_FORMAT_DSF = "M/d/yyyy h:mm:ss tt";

		private string m_sFileName;
		private BinaryReader m_oReader;
		private SFileDescriptor m_oFileDescriptor;
		private STOCTag m_oTOCTag;
		private List<STOCEntry> m_oTOC = new List<STOCEntry>();
		private SPanelInfo[] m_oPanelInfos = new SPanelInfo[0];
		private byte[][] m_oPIFData = new byte[0][];
		private SPanelAccount[] m_oPanelAccounts = new SPanelAccount[0];
		private int m_iNextAccount;
		private int m_iNumberOfPanelInfos;
		private string m_sPanelName;
		private string m_sDescription;
		private string m_sPifFile;
		private bool m_bWriteSystemNotes;

		/// <summary>
		/// A new document, filled by CreateArrayElements and the Set methods and written by Save.
		/// </summary>
		public CDSFDocument()
		{
			m_oTOCTag.m_sVersionInfo = VERSION_RAM4;
		}

		/// <summary>
		/// The document in the given file, read by LoadDocument.
		/// </summary>
		public CDSFDocument(ref string sFileName)
		{
			m_sFileName = sFileName;
		}

		public char Delimiter
		{
			get { return '\u001F'; }
		}

		public char NotesDelimiter
		{
			get { return '\u001E'; }
		}

		#region Writing

		/// <summary>
		/// Makes room for the panels and for the account rows of all of them.
		/// </summary>
		public void CreateArrayElements(int iPanelCount, int iAccountCount)
		{
			m_oPanelInfos = new SPanelInfo[iPanelCount];
			m_oPIFData = new byte[iPanelCount][];
			m_oPanelAccounts = new SPanelAccount[iAccountCount];
			m_iNextAccount = 0;
			m_iNumberOfPanelInfos = iPanelCount;
		}

		/// <summary>
		/// The panel's row (the columns of TableType.AllAccounts, in PanelData order).
		/// </summary>
		public void SetPanelData(int iIndex, DataRow[] oRows)
		{
			m_oPanelInfos[iIndex].PanelData.sGUID = oRows[0]["GUID"].ToString();
			m_oPanelInfos[iIndex].PanelData.byArray = Encoding.UTF8.GetBytes(JoinFields(oRows[0], Delimiter));
			m_oPanelInfos[iIndex].PanelData.SizeofPanelData = m_oPanelInfos[iIndex].PanelData.byArray.Length;
		}

		public void SetPIFData(int iIndex, byte[] pifData)
		{
			m_oPanelInfos[iIndex].PifData.Size = pifData.Length;
			m_oPIFData[iIndex] = pifData;
		}

		/// <summary>
		/// The panel's notes (NoteTypeID, NoteHeader, Memo), each field followed by NotesDelimiter.
		/// </summary>
		public void SetPanelNotes(int iIndex, DataRow[] oNotes)
		{
			StringBuilder sNotes = new StringBuilder();
			foreach (DataRow oNote in oNotes)
				for (int i = 0; i < 3; i++)
					sNotes.Append(Field(oNote[i])).Append(NotesDelimiter);
			m_oPanelInfos[iIndex].PanelNotes.byArray = Encoding.UTF8.GetBytes(sNotes.ToString());
			m_oPanelInfos[iIndex].PanelNotes.SizeofPanelData = m_oPanelInfos[iIndex].PanelNotes.byArray.Length;
		}

		/// <summary>
		/// Adds account rows (PanelGUID, AccountID, AreaNumber) after those already set.
		/// </summary>
		public void SetPanelAccount(DataRow[] oAccounts)
		{
			foreach (DataRow oAccount in oAccounts)
			{
				m_oPanelAccounts[m_iNextAccount].sGUID = oAccount["PanelGUID"].ToString();
				m_oPanelAccounts[m_iNextAccount].byArray = Encoding.UTF8.GetBytes(JoinFields(oAccount, Delimiter));
				m_oPanelAccounts[m_iNextAccount].SizeofPanelData = m_oPanelAccounts[m_iNextAccount].byArray.Length;
				m_iNextAccount++;
			}
		}

		public void Save(string sFileName)
		{
			using (BinaryWriter oWriter = new BinaryWriter(File.Create(sFileName), Encoding.UTF8))
			{
				// The descriptor is written again once the table of contents stands.
				oWriter.Write(0);
				oWriter.Write(0);
				m_oTOCTag.Offset = (int)oWriter.BaseStream.Position;
				oWriter.Write(m_oTOCTag.m_sVersionInfo);
				m_oTOC.Clear();
				for (int i = 0; i < m_oPanelInfos.Length; i++)
				{
					WriteBlock(oWriter, KEY_PANEL_DATA, i, m_oPanelInfos[i].PanelData.byArray);
					m_oPanelInfos[i].PifData.Offset = oWriter.BaseStream.Position;
					WriteBlock(oWriter, KEY_PIF_DATA, i, m_oPIFData[i]);
					WriteBlock(oWriter, KEY_PANEL_NOTES, i, m_oPanelInfos[i].PanelNotes.byArray);
				}
				for (int j = 0; j < m_iNextAccount; j++)
				{
					STOCEntry oEntry = new STOCEntry { key = KEY_PANEL_ACCOUNT, ItemNo = j, Offset = (int)oWriter.BaseStream.Position };
					oWriter.Write(m_oPanelAccounts[j].sGUID);
					oWriter.Write(m_oPanelAccounts[j].SizeofPanelData);
					oWriter.Write(m_oPanelAccounts[j].byArray);
					m_oTOC.Add(oEntry);
				}
				m_oFileDescriptor.NumberOfTOCEntries = m_oTOC.Count;
				m_oFileDescriptor.Offset = (int)oWriter.BaseStream.Position;
				foreach (STOCEntry oEntry in m_oTOC)
				{
					oWriter.Write(oEntry.key);
					oWriter.Write(oEntry.Offset);
					oWriter.Write(oEntry.ItemNo);
				}
				oWriter.Seek(0, SeekOrigin.Begin);
				oWriter.Write(m_oFileDescriptor.NumberOfTOCEntries);
				oWriter.Write(m_oFileDescriptor.Offset);
			}
		}

		private void WriteBlock(BinaryWriter oWriter, string sKey, int iItemNo, byte[] byData)
		{
			byte[] byBlock = byData ?? new byte[0];
			m_oTOC.Add(new STOCEntry { key = sKey, ItemNo = iItemNo, Offset = (int)oWriter.BaseStream.Position });
			oWriter.Write(byBlock.Length);
			oWriter.Write(byBlock);
		}

		private string JoinFields(DataRow oRow, char cDelimiter)
		{
			StringBuilder sFields = new StringBuilder();
			for (int i = 0; i < oRow.Table.Columns.Count; i++)
			{
				if (i > 0)
					sFields.Append(cDelimiter);
				sFields.Append(Field(oRow[i]));
			}
			return sFields.ToString();
		}

		private string Field(object oValue)
		{
			if (oValue is DateTime)
				return ((DateTime)oValue).ToString(DATE_FORMAT_DSF, CultureInfo.InvariantCulture);
			return Convert.ToString(oValue, CultureInfo.InvariantCulture);
		}

		#endregion

		#region Reading

		/// <summary>
		/// Reads the descriptor, the version tag and the table of contents.
		/// </summary>
		public void LoadDocument()
		{
			m_oReader = new BinaryReader(File.OpenRead(m_sFileName), Encoding.UTF8);
			m_oFileDescriptor.NumberOfTOCEntries = m_oReader.ReadInt32();
			m_oFileDescriptor.Offset = m_oReader.ReadInt32();
			m_oTOCTag.Offset = (int)m_oReader.BaseStream.Position;
			m_oTOCTag.m_sVersionInfo = m_oReader.ReadString();
			if (m_oTOCTag.m_sVersionInfo != VERSION_RAM4 && m_oTOCTag.m_sVersionInfo != VERSION_RAM2)
				throw new InvalidDataException("Not a DSF file: " + m_sFileName);
			m_oReader.BaseStream.Seek(m_oFileDescriptor.Offset, SeekOrigin.Begin);
			m_oTOC.Clear();
			for (int i = 0; i < m_oFileDescriptor.NumberOfTOCEntries; i++)
			{
				STOCEntry oEntry = new STOCEntry();
				oEntry.key = m_oReader.ReadString();
				oEntry.Offset = m_oReader.ReadInt32();
				oEntry.ItemNo = m_oReader.ReadInt32();
				m_oTOC.Add(oEntry);
			}
			m_iNumberOfPanelInfos = m_oTOC.FindAll(e => e.key == KEY_PANEL_DATA).Count;
			if (IsRam2Import)
			{
				m_sPanelName = ReadString(KEY_PANEL_NAME, 0);
				m_sDescription = ReadString(KEY_DESCRIPTION, 0);
			}
		}

		public void Close()
		{
			if (m_oReader != null)
				m_oReader.Close();
			m_oReader = null;
		}

		public bool IsRam2Import
		{
			get { return m_oTOCTag.m_sVersionInfo == VERSION_RAM2; }
		}

		public int TOCEntryCount
		{
			get { return m_oTOC.Count; }
		}

		public int NumberOfPanelInfos
		{
			get { return m_iNumberOfPanelInfos; }
			set { m_iNumberOfPanelInfos = value; }
		}

		public int NumberOfPanelAccounts
		{
			get { return m_oTOC.FindAll(e => e.key == KEY_PANEL_ACCOUNT).Count; }
		}

		/// <summary>
		/// The panel's row, its fields separated by Delimiter.
		/// </summary>
		public string GetPanelData(int iIndex)
		{
			return ReadString(KEY_PANEL_DATA, iIndex);
		}

		public string GetPanelNotes(int iIndex)
		{
			return ReadString(KEY_PANEL_NOTES, iIndex);
		}

		public byte[] GetPIFDataForPanel(int iIndex)
		{
			return ReadBlock(KEY_PIF_DATA, iIndex);
		}

		/// <summary>
		/// An account row, its fields separated by Delimiter, and the GUID of its panel.
		/// </summary>
		public string GetPanelAccounts(int iIndex, out string sPanelGUID)
		{
			Seek(KEY_PANEL_ACCOUNT, iIndex);
			sPanelGUID = m_oReader.ReadString();
			return Encoding.UTF8.GetString(m_oReader.ReadBytes(m_oReader.ReadInt32()));
		}

		private void Seek(string sKey, int iItemNo)
		{
			STOCEntry oEntry = m_oTOC.Find(e => e.key == sKey && e.ItemNo == iItemNo);
			if (oEntry.key == null)
				throw new InvalidDataException(sKey + " " + iItemNo + " is not in " + m_sFileName);
			m_oReader.BaseStream.Seek(oEntry.Offset, SeekOrigin.Begin);
		}

		private byte[] ReadBlock(string sKey, int iItemNo)
		{
			Seek(sKey, iItemNo);
			return m_oReader.ReadBytes(m_oReader.ReadInt32());
		}

		private string ReadString(string sKey, int iItemNo)
		{
			return Encoding.UTF8.GetString(ReadBlock(sKey, iItemNo));
		}

		#endregion

		#region RAM II panel

		public string ProductID
		{
			get { return ReadString(KEY_PRODUCT_ID, 0); }
		}

		public short PanelType
		{
			get { return short.Parse(ReadString(KEY_PANEL_TYPE, 0)); }
		}

		public string PanelName
		{
			get { return m_sPanelName; }
			set { m_sPanelName = value; }
		}

		public string Description
		{
			get { return m_sDescription; }
			set { m_sDescription = value; }
		}

		/// <summary>
		/// Writes the panel's PIF data into a new data file of the database folder; gives its name.
		/// </summary>
		public string CreatePIFFile()
		{
			CLottery oLotteryData = CLottery.Create();
			oLotteryData.LoadData(CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery).Rows[0]);
			oLotteryData.FileID = oLotteryData.FileID + 1;
			CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);
			m_sPifFile = string.Format("{0,0:00000000}", oLotteryData.FileID) + ".dat";
			File.WriteAllBytes(Path.Combine(CGlobalSettings.GetFolderValue(FolderType.Database), m_sPifFile), ReadBlock(KEY_PIF_DATA, 0));
			return m_sPifFile;
		}

		/// <summary>
		/// The panel's system notes go with the account FillAccountData makes.
		/// </summary>
		public void WriteSystemNotes()
		{
			m_bWriteSystemNotes = true;
		}

		/// <summary>
		/// Makes the account of the RAM II panel: its name, type, description and data file, and
		/// the account number the panel engine read (sAcctData).
		/// </summary>
		public void FillAccountData(string sAcctData)
		{
			CAccountData oAccountData = CAccountData.Create();
			oAccountData.GUID = CUtility.GetGUID();
			oAccountData.Name = PanelName;
			oAccountData.PanelType = PanelType;
			oAccountData.Description = Description;
			oAccountData.PifDataFile = m_sPifFile;
			oAccountData.Category = "U";
			oAccountData.Locked = -1;
			oAccountData.AccountID = sAcctData;
			oAccountData.CreateDate = DateTime.Now;
			CDatabaseManager.GetInstance().InsertRecord(DataType.Account, oAccountData);
			new RAMV.DatFileIntegration.DatFileOperations().AddDATFileInDatabase(oAccountData.GUID, Path.Combine(CGlobalSettings.GetFolderValue(FolderType.Database), m_sPifFile));
			if (m_bWriteSystemNotes && m_oTOC.Exists(e => e.key == KEY_SYSTEM_NOTES))
			{
				CSystemNotesData oNotes = CSystemNotesData.Create();
				oNotes.PanelGUID = oAccountData.GUID;
				oNotes.NoteTypeID = (int)NoteTypeID.SystemNote;
				oNotes.NoteHeader = PanelName;
				oNotes.Memo = ReadString(KEY_SYSTEM_NOTES, 0);
				CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, oNotes);
			}
		}

		#endregion
	}
}
