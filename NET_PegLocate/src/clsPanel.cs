/*
 * Holds one panel's record as public fields: identity, site address, contacts, phone numbers,
 * communication times, encryption settings and connection options. It also keeps private lock
 * state that callers can read only through properties. The constructor calls
 * Class_Initialize_Renamed before returning. Locked, LockFileName and UnlockFileName return their
 * private fields unchanged, so callers can read the lock state but cannot set it.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using dbObj;
using DatFileIntegration;

namespace NET_PegLocate
{
#pragma warning disable 219

    internal partial class clsPanel
    {
        private const string mcMODULE_NAME = "clsPanel";

        public string szGUID;
        public int lPanelTypeID;
        public string sName;
        public string sDescription;
        public string sAlias;
        public string sAddress;
        public string sCity;
        public string sState;
        public string sZipCode;
        public string sContact;
        public string sTempPasscode;
        public string sVoicePhone;
        public string sDataPhone;
        public DateTime dCreateDate;
        public DateTime dLastModified;
        public int lTemplate;
        public string sRomRev;
        public DateTime dLastCommunication;
        public DateTime dLastReceive;
        public DateTime dLastSend;
        public bool bActive;
        public string PIFDataFileName;
        public int ModemID;
        public string sCategory;
        public string PDName;
        public string CommDName;
        public string PIFDEFSourceFile;
        public string HelpFileName;
        public string PEGFileName;
        public string sRemoteHost;
        public string sRemotePort;
        public string sTimeOut;
        public string sAcctNotes;
        public string sTwoFishKey;
        public RpsTLB.eEncryptionTypes EncryptionType;
        public short iEncryptionKeyID;
        public Genral.eUnattendedStatus UnattendedStatus;
        public string szTimeWindowGUID;
        public int lActionMask;
        public short iZoneOffset;
        /// <summary>
        /// Backing value for Locked; there is no setter, so only members of this class can change
        /// it.
        /// </summary>
        private bool mLocked;

        private short mLockFN;
        private short mUnlockFN;
        /// <summary>
        /// Backing values for LockFileName and UnlockFileName, which are read-only to callers in
        /// the same way.
        /// </summary>
        private string mLockFileName;
        private string mUnlockFileName;
        private const string LOCK_EXT = ".tmp";
        private const string UNLOCK_EXT = ".cnl";
        public short iDatalockID;
        public short iConnectionType;

        public clsPanel()
        {

            // Runs the class's own initialization before the new panel object reaches the caller.
            Class_Initialize_Renamed();
        }

        public bool Locked
        {
            get
            {
                // The getter copies the field into a local and returns it, with no check or side
                // effect.
                bool result = mLocked;
                return result;
            }
        }

        public string LockFileName
        {
            get
            {
                string result = mLockFileName;
                return result;
            }
        }

        public string UnlockFileName
        {
            get
            {
                string result = mUnlockFileName;
                return result;
            }
        }
    }

#pragma warning restore 219
}
