-- The local database (RPSLocal.mdb, an Access file the program opens through OleDb): the modem strings of each
-- supported panel type and the modem-detection lists. The OleDb stand-in creates it from this script when the
-- file is missing.
CREATE TABLE SupportedPanels (PanelTypeID INTEGER NOT NULL PRIMARY KEY, PanelTypeName TEXT(50) NOT NULL, GroupID INTEGER);
CREATE TABLE ModemStrings (ID INTEGER NOT NULL PRIMARY KEY, InitString TEXT(255), ResetString TEXT(255));
CREATE TABLE ModemSearch (ID INTEGER NOT NULL PRIMARY KEY, Name TEXT(50), List YESNO NOT NULL DEFAULT 0);
CREATE TABLE CommonStrings (ID INTEGER NOT NULL PRIMARY KEY, InitString TEXT(255), ResetString TEXT(255));
CREATE TABLE DetectString (ModemType INTEGER NOT NULL, PanelType INTEGER NOT NULL, InitString INTEGER, ResetString INTEGER);
-- the modem strings of the panel types the SQL Server database ships (63 to 83, modem group 1), empty until the
-- configuration dialog sets them
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (63, 'GV3V1', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (64, 'Advanced6', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (65, 'Panel type 65', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (66, 'GV3V2', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (67, 'Advanced9_XL', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (68, 'Panel type 68', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (69, 'TPLUS4V1', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (70, 'Integrator3232', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (71, 'Integrator3232TwoDoor', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (72, 'TPLUS4V2', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (73, 'ADVANCED8_XL', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (74, 'US1B_520', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (75, 'US1B_581', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (76, 'US1B_582', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (77, 'B5Series', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (78, 'Panel type 78', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (79, 'Panel type 79', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (80, 'Panel type 80', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (81, 'Panel type 81', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (82, 'B9Series', 1);
INSERT INTO SupportedPanels (PanelTypeID, PanelTypeName, GroupID) VALUES (83, 'B6512', 1);
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (63, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (64, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (65, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (66, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (67, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (68, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (69, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (70, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (71, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (72, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (73, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (74, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (75, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (76, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (77, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (78, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (79, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (80, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (81, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (82, '', '');
INSERT INTO ModemStrings (ID, InitString, ResetString) VALUES (83, '', '');
