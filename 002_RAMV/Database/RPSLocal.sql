-- The local database (RPSLocal.mdb, an Access file the program opens through OleDb): the modem strings of each
-- supported panel type and the modem-detection lists. The OleDb stand-in creates it from this script when the
-- file is missing.
CREATE TABLE SupportedPanels (PanelTypeID INTEGER NOT NULL PRIMARY KEY, PanelTypeName TEXT(50) NOT NULL, GroupID INTEGER);
CREATE TABLE ModemStrings (ID INTEGER NOT NULL PRIMARY KEY, InitString TEXT(255), ResetString TEXT(255));
CREATE TABLE ModemSearch (ID INTEGER NOT NULL PRIMARY KEY, Name TEXT(50), List YESNO NOT NULL DEFAULT 0);
CREATE TABLE CommonStrings (ID INTEGER NOT NULL PRIMARY KEY, InitString TEXT(255), ResetString TEXT(255));
CREATE TABLE DetectString (ModemType INTEGER NOT NULL, PanelType INTEGER NOT NULL, InitString INTEGER, ResetString INTEGER);
