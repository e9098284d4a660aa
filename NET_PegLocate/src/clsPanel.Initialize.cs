namespace NET_PegLocate
{
    internal partial class clsPanel
    {
        /// <summary>
        /// Starts the record the way a VB6 class starts: every text field empty (not null), numbers
        /// and dates at zero, and no lock held, so no lock or unlock file is named yet.
        /// </summary>
        private void Class_Initialize_Renamed()
        {
            szGUID = sName = sDescription = sAlias = sAddress = sCity = sState = sZipCode = "";
            sContact = sTempPasscode = sVoicePhone = sDataPhone = sRomRev = sCategory = "";
            PIFDataFileName = PDName = CommDName = PIFDEFSourceFile = HelpFileName = PEGFileName = "";
            sRemoteHost = sRemotePort = sTimeOut = sAcctNotes = sTwoFishKey = szTimeWindowGUID = "";
            mLocked = false;
            mLockFN = 0;
            mUnlockFN = 0;
            mLockFileName = "";
            mUnlockFileName = "";
        }
    }
}
