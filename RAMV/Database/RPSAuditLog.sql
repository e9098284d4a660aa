-- The audit log (RPSAuditLog.mdb, an Access file the program opens through OleDb): one row per logged error.
-- The OleDb stand-in creates it from this script when the file is missing.
CREATE TABLE tblLog (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Severity INTEGER,
    AppName TEXT(50),
    AppVersion TEXT(50),
    Description MEMO,
    EventCode TEXT(50),
    UserName TEXT(50),
    EventDate TEXT(20),
    EventTime TEXT(10),
    LogDate TEXT(20),
    LogTime TEXT(10),
    UserComment MEMO,
    UserDescription MEMO,
    WorkStation TEXT(50)
);
