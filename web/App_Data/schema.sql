-- The Ralvorix database: every table and column that the website uses, and the stored procedures
-- that it calls. The website creates a SQL Server Compact database from this file when it is missing.

CREATE TABLE tsysconfig (
    schemaversion int NOT NULL,
    ServerCurrentlyUpdating nvarchar(150) NULL,
    LastUpdateCheck datetime NULL,
    showrolechanges bit NOT NULL DEFAULT (1)
)
GO
INSERT INTO tsysconfig (schemaversion, ServerCurrentlyUpdating, showrolechanges) VALUES (140, '', 1)
GO
CREATE TABLE tsysUpdates (
    Item nvarchar(50) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    Checked datetime NULL
)
GO
CREATE TABLE tsysWebUserRights (
    Userdomain nvarchar(150) NOT NULL,
    Username nvarchar(150) NOT NULL,
    Permission nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblAssets (
    AssetID int IDENTITY(1,1) PRIMARY KEY,
    AssetName nvarchar(150) NULL,
    Domain nvarchar(150) NULL,
    Username nvarchar(150) NULL,
    Userdomain nvarchar(150) NULL,
    IPAddress nvarchar(50) NULL,
    FQDN nvarchar(300) NULL,
    Scanserver nvarchar(150) NULL,
    Mac nvarchar(50) NULL,
    Assettype int NULL,
    Description nvarchar(500) NULL,
    Lastseen datetime NULL
)
GO
CREATE TABLE tblAssetCustom (
    AssetID int NOT NULL PRIMARY KEY,
    Serialnumber nvarchar(150) NULL,
    DNSName nvarchar(300) NULL,
    Manufacturer nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    ChassisType int NULL
)
GO
CREATE TABLE tblADusers (
    Username nvarchar(150) NOT NULL,
    Userdomain nvarchar(150) NOT NULL,
    Name nvarchar(300) NULL,
    Displayname nvarchar(300) NULL,
    Telephone nvarchar(100) NULL,
    Fax nvarchar(100) NULL,
    Mobile nvarchar(100) NULL,
    Email nvarchar(300) NULL,
    OU nvarchar(500) NULL,
    Disabled bit NOT NULL DEFAULT (0)
)
GO
CREATE TABLE tblAssetRelations (
    RelationID int IDENTITY(1,1) PRIMARY KEY,
    ParentAssetID int NOT NULL,
    ChildAssetID int NOT NULL,
    Type int NOT NULL,
    posX int NULL,
    posY int NULL
)
GO
CREATE TABLE tblAssetUserRelations (
    RelationID int IDENTITY(1,1) PRIMARY KEY,
    AssetID int NOT NULL,
    Username nvarchar(150) NULL,
    Userdomain nvarchar(150) NULL,
    Type int NOT NULL
)
GO
CREATE TABLE tsysAssetTypes (
    AssetType int NOT NULL PRIMARY KEY,
    AssetTypename nvarchar(150) NULL,
    AssetTypeIcon10 nvarchar(150) NULL,
    AssetTypeIcon16 nvarchar(150) NULL,
    AssetTypeIcon48 nvarchar(150) NULL
)
GO
-- The location, the asset type of the maps that Map.aspx creates (AssetActions.aspx?action=savemap)
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (66, 'Location', 'location10.png', 'location16.png', 'location48.png')
GO
CREATE TABLE tsysactions (
    ActionID int IDENTITY(1,1) PRIMARY KEY,
    Action nvarchar(max) NULL,
    Advanced bit NOT NULL DEFAULT (0),
    enabled bit NOT NULL DEFAULT (1)
)
GO
CREATE TABLE tsysuseractions (
    ActionID int IDENTITY(1,1) PRIMARY KEY,
    Action nvarchar(max) NULL,
    Advanced bit NOT NULL DEFAULT (0),
    enabled bit NOT NULL DEFAULT (1)
)
GO
CREATE TABLE tsysASServers (
    Servername nvarchar(150) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    Lastheartbeat datetime NULL
)
GO
CREATE TABLE tsysScanQueue (
    QueueID int IDENTITY(1,1) PRIMARY KEY,
    Target nvarchar(300) NOT NULL,
    Servername nvarchar(150) NULL,
    Queued datetime NOT NULL,
    Started datetime NULL
)
GO
CREATE TABLE tsysCredentials (
    CredID int IDENTITY(1,1) PRIMARY KEY,
    Credname nvarchar(150) NULL,
    Username nvarchar(150) NULL, IsGlobal bit NOT NULL DEFAULT (0), Hasherror bit NOT NULL DEFAULT (0),
    Credtype int NOT NULL
)
GO
CREATE TABLE tsysUniqueIPCredentials (
    IPAddress nvarchar(50) NOT NULL,
    CredID int NOT NULL,
    Priority int NOT NULL DEFAULT (0)
)
GO
CREATE TABLE tsysIPScanRanges (
    IprangeID int IDENTITY(1,1) PRIMARY KEY,
    Ipstart nvarchar(50) NULL,
    Ipend nvarchar(50) NULL,
    PingTimeout int NOT NULL DEFAULT (4), DontPing bit NOT NULL DEFAULT (0), IPIgnoreWindows bit NOT NULL DEFAULT (0), NoSSH bit NOT NULL DEFAULT (0), SavePingedIP bit NOT NULL DEFAULT (0), IPIgnoreKnownWindows bit NOT NULL DEFAULT (0), SSHPort int NOT NULL DEFAULT (22), SIPPort int NOT NULL DEFAULT (5060),
    Servername nvarchar(150) NULL
)
GO
CREATE TABLE tsysIPRangeCredentials (
    IPrangeID int NOT NULL,
    CredID int NOT NULL,
    Priority int NOT NULL DEFAULT (0)
)
GO
CREATE TABLE tsysUniqueWindowsCredentials (
    AssetUnique nvarchar(300) NOT NULL,
    CredID int NOT NULL
)
GO
CREATE TABLE tsysDomainCredentials (
    DomainName nvarchar(150) NOT NULL,
    CredID int NOT NULL,
    Priority int NOT NULL DEFAULT (0)
)
GO
CREATE TABLE htblfiles (
    fileid int IDENTITY(1,1) PRIMARY KEY,
    uid nvarchar(100) NULL,
    bithash nvarchar(100) NULL,
    uploaded datetime NULL
)
GO
CREATE TABLE htblattachements (
    attachementid int IDENTITY(1,1) PRIMARY KEY,
    noteid int NOT NULL,
    fileid int NOT NULL,
    contentid nvarchar(300) NULL,
    mediatype nvarchar(150) NULL,
    filename nvarchar(300) NULL
)
GO
CREATE TABLE htblknowledgebase (
    kbid int IDENTITY(1,1) PRIMARY KEY,
    message nvarchar(max) NULL
)
GO
CREATE TABLE htblknowledgebaseLang (
    kbid int NOT NULL,
    language nvarchar(50) NULL,
    message nvarchar(max) NULL
)
GO
CREATE TABLE htblknowledgebaseattachments (
    attachmentid int IDENTITY(1,1) PRIMARY KEY,
    kbid int NOT NULL,
    fileid int NOT NULL,
    contentid nvarchar(300) NULL,
    mediatype nvarchar(150) NULL,
    filename nvarchar(300) NULL
)
GO
CREATE TABLE htblfooterattachements (
    attachementid int IDENTITY(1,1) PRIMARY KEY,
    userid int NULL,
    fileid int NOT NULL,
    contentid nvarchar(300) NULL,
    mediatype nvarchar(150) NULL,
    filename nvarchar(300) NULL
)
GO
CREATE TABLE htblemailtemplatesattachements (
    attachementid int IDENTITY(1,1) PRIMARY KEY,
    templateid int NOT NULL,
    fileid int NOT NULL,
    contentid nvarchar(300) NULL,
    mediatype nvarchar(150) NULL,
    filename nvarchar(300) NULL
)
GO
CREATE TABLE htblshortcuts (
    shortcutid int NOT NULL PRIMARY KEY,
    shortcut nvarchar(50) NOT NULL,
    effect nvarchar(300) NOT NULL
)
GO
INSERT INTO htblshortcuts (shortcutid, shortcut, effect) VALUES (1, 'Alt + N', 'New ticket'), (2, 'Alt + S', 'Search tickets'),
    (3, 'Alt + A', 'Tickets assigned to me'), (4, 'Alt + H', 'Helpdesk home'), (5, 'Alt + K', 'Knowledgebase'), (6, 'Alt + C', 'Calendar'),
    (7, 'Alt + U', 'Users'), (8, 'Esc', 'Close the popup'), (9, 'Alt + R', 'Reply to the ticket'), (10, 'Alt + I', 'Add an internal note')
GO
CREATE TABLE htblusers (
    userid int IDENTITY(1,1) PRIMARY KEY,
    name nvarchar(300) NULL,
    username nvarchar(150) NULL,
    userdomain nvarchar(150) NULL,
    img nvarchar(300) NULL
)
GO
CREATE TABLE htblagents (
    agentid int IDENTITY(1,1) PRIMARY KEY,
    userid int NOT NULL,
    active bit NOT NULL DEFAULT (1)
)
GO
CREATE TABLE htblteams (
    teamid int IDENTITY(1,1) PRIMARY KEY,
    name nvarchar(150) NULL
)
GO
CREATE TABLE htblagentteam (
    agentid int NOT NULL,
    teamid int NOT NULL
)
GO
CREATE TABLE htblticket (
    ticketid int IDENTITY(1,1) PRIMARY KEY,
    fromuserid int NULL,
    agentid int NULL,
    spam bit NOT NULL DEFAULT (0),
    date datetime NULL,
    subject nvarchar(500) NULL,
    tickettypeid int NULL,
    priority int NULL, sourceid int NULL, initialdue datetime NULL, resolutiondue datetime NULL, followup datetime NULL,
    ticketstateid int NULL
)
GO
CREATE TABLE htblticketuserrelation (
    ticketid int NOT NULL,
    userid int NOT NULL
)
GO
CREATE TABLE htblticketteam (
    ticketid int NOT NULL,
    teamid int NOT NULL
)
GO
CREATE TABLE tblUserLog (
    ID int IDENTITY(1,1) PRIMARY KEY,
    logondate datetime NULL,
    selector nvarchar(300) NULL,
    value nvarchar(300) NULL,
    type nvarchar(50) NULL,
    log nvarchar(max) NULL
)
GO
-- The helpdesk's tickets under the name that hduser.aspx's ticket logons read.
CREATE VIEW hdticket AS SELECT ticketid FROM htblticket
GO
CREATE TABLE logoimage (
    userid nvarchar(300) NOT NULL PRIMARY KEY,
    [file] nvarchar(300) NULL
)
GO
INSERT INTO tsysWebUserRights (Userdomain, Username, Permission) VALUES ('RALVORIX', 'admin', 'Administrator')
GO
CREATE TABLE tsysWebTabs (
    TabID int IDENTITY(1,1) PRIMARY KEY,
    Tabname nvarchar(150) NOT NULL,
    Userdomain nvarchar(150) NULL,
    Username nvarchar(150) NULL,
    IsGlobal bit NOT NULL DEFAULT (0)
)
GO
CREATE TABLE tsysWidgetStates (
    TabControlID int NOT NULL,
    Userdomain nvarchar(150) NOT NULL,
    Username nvarchar(150) NOT NULL,
    State nvarchar(max) NULL
)
GO
CREATE TABLE tsysChassisTypes (
    ChassisType int NOT NULL PRIMARY KEY,
    Chassis nvarchar(150) NOT NULL,
    image nvarchar(150) NULL
)
GO
CREATE TABLE htblticketstates (
    ticketstateid int IDENTITY(1,1) PRIMARY KEY,
    closed bit NOT NULL DEFAULT (0),
    statename nvarchar(150) NOT NULL
)
GO
CREATE TABLE htbltickettypes (
    tickettypeid int IDENTITY(1,1) PRIMARY KEY,
    typename nvarchar(150) NOT NULL
)
GO
-- Dashboard widgets: the asset, chassis, manufacturer and last-users overviews
GO
CREATE PROCEDURE web50assetoverview AS
SELECT tsysAssetTypes.AssetTypeIcon10 AS Assettypeicon10, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetType, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
GROUP BY tsysAssetTypes.AssetTypeIcon10, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetType
ORDER BY tsysAssetTypes.AssetTypename
GO
CREATE PROCEDURE web50chassis AS
SELECT tsysChassisTypes.image, ISNULL(tsysChassisTypes.Chassis, 'not scanned') AS chassis, ISNULL(tsysChassisTypes.ChassisType, 0) AS chassistype, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT JOIN tsysChassisTypes ON tsysChassisTypes.ChassisType = tblAssetCustom.ChassisType
GROUP BY tsysChassisTypes.image, tsysChassisTypes.Chassis, tsysChassisTypes.ChassisType
ORDER BY chassis
GO
CREATE PROCEDURE web50manufactureroverview AS
SELECT ISNULL(tblAssetCustom.Manufacturer, '') AS Vendor, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
GROUP BY ISNULL(tblAssetCustom.Manufacturer, '')
ORDER BY Vendor
GO
CREATE PROCEDURE Web50LastSeenUsers AS
SELECT TOP 10 tblAssets.Username AS username, tblAssets.Userdomain AS userdomain, ISNULL(tblADusers.Displayname, tblAssets.Username) AS Displayname,
    tblAssets.Lastseen AS lastseen, tsysAssetTypes.AssetTypeIcon10 AS compimage, tblAssets.AssetID, tblAssets.AssetName
FROM tblAssets LEFT JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
    LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssets.Username <> ''
ORDER BY tblAssets.Lastseen DESC
GO
-- Asset pages: asset states and custom asset types (assets.aspx); the details of an asset (det.aspx?subdet=)
CREATE TABLE tsysAssetStates (
    State int NOT NULL PRIMARY KEY,
    Statename nvarchar(150) NOT NULL
)
GO
INSERT INTO tsysAssetStates (State, Statename) VALUES (1, 'Active'), (2, 'Non-active')
GO
CREATE TABLE tsysCustomAssetTypes (
    AssetType int NOT NULL PRIMARY KEY,
    AssetTypename nvarchar(150) NOT NULL
)
GO
CREATE PROCEDURE Web50hwgeneral @assetid int AS
SELECT tblAssets.AssetName AS Name, tblAssets.Domain, tsysAssetTypes.AssetTypename AS Type, tblAssets.IPAddress AS [IP address], tblAssets.Mac AS MAC,
    tblAssets.FQDN, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber AS [Serial number], tblAssets.Description, tblAssets.Lastseen AS [Last seen]
FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssets.AssetID = @assetid
GO
CREATE PROCEDURE Web50hwusers @assetid int AS
SELECT tblAssetUserRelations.Userdomain AS Domain, tblAssetUserRelations.Username, tblADusers.Displayname, tblADusers.Email, tblADusers.Disabled
FROM tblAssetUserRelations LEFT JOIN tblADusers ON tblADusers.Userdomain = tblAssetUserRelations.Userdomain AND tblADusers.Username = tblAssetUserRelations.Username
WHERE tblAssetUserRelations.AssetID = @assetid
ORDER BY tblAssetUserRelations.Username
GO
-- Dashboard widgets 2: ticket priorities and sources, news, event reminders; RALVORIX\agent is a helpdesk agent
CREATE TABLE htblpriorities (
    priority int NOT NULL PRIMARY KEY,
    name nvarchar(150) NOT NULL
)
GO
CREATE TABLE htblsource (
    sourceid int NOT NULL PRIMARY KEY,
    name nvarchar(150) NOT NULL
)
GO
CREATE TABLE htblnews (
    newsid int IDENTITY(1,1) PRIMARY KEY,
    type int NOT NULL DEFAULT (1),
    enabled bit NOT NULL DEFAULT (1),
    message nvarchar(max) NULL
)
GO
CREATE TABLE htblnewsLang (
    newsid int NOT NULL,
    language nvarchar(10) NOT NULL,
    message nvarchar(max) NULL
)
GO
CREATE TABLE htbleventreminders (
    reminderid int IDENTITY(1,1) PRIMARY KEY,
    userid int NOT NULL,
    description nvarchar(500) NULL,
    due datetime NOT NULL
)
GO
INSERT INTO htblusers (name, username, userdomain) VALUES ('Agent', 'agent', 'RALVORIX')
GO
INSERT INTO htblagents (userid, active) SELECT userid, 1 FROM htblusers WHERE userdomain = 'RALVORIX' AND username = 'agent'
GO
INSERT INTO htblteams (name) VALUES ('Helpdesk')
GO
INSERT INTO htblagentteam (agentid, teamid) SELECT htblagents.agentid, htblteams.teamid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid
    CROSS JOIN htblteams WHERE htblusers.userdomain = 'RALVORIX' AND htblusers.username = 'agent' AND htblteams.name = 'Helpdesk'
GO
INSERT INTO tsysWebUserRights (Userdomain, Username, Permission) VALUES ('RALVORIX', 'agent', 'WEBSITE_LOGON')
GO
-- Scanning targets: asset groups and Active Directory domains to scan, and the targets' scan schedules
CREATE TABLE tsysAssetGroupScans (
    AssetGroupScanID int IDENTITY(1,1) PRIMARY KEY,
    AssetGroup nvarchar(150) NOT NULL,
    DNS bit NOT NULL DEFAULT (0)
)
GO
CREATE TABLE tsysActiveScanDomains (
    ActiveScanID int IDENTITY(1,1) PRIMARY KEY,
    Domainname nvarchar(150) NOT NULL,
    Servername nvarchar(150) NULL
)
GO
CREATE TABLE tsysActiveScanOUs (
    ActiveScanID int NOT NULL,
    OU nvarchar(500) NOT NULL
)
GO
CREATE TABLE tsysActiveScanSites (
    ActiveScanID int NOT NULL,
    Sitename nvarchar(150) NOT NULL
)
GO
CREATE TABLE tsysScanSchedules (
    Scantype nvarchar(50) NOT NULL,
    TargetID int NOT NULL,
    Day1 bit NOT NULL DEFAULT (0),
    Day1time datetime NULL,
    Day2 bit NOT NULL DEFAULT (0),
    Day2time datetime NULL,
    Day3 bit NOT NULL DEFAULT (0),
    Day3time datetime NULL,
    Day4 bit NOT NULL DEFAULT (0),
    Day4time datetime NULL,
    Day5 bit NOT NULL DEFAULT (0),
    Day5time datetime NULL,
    Day6 bit NOT NULL DEFAULT (0),
    Day6time datetime NULL,
    Day7 bit NOT NULL DEFAULT (0),
    Day7time datetime NULL,
    Recurring bit NOT NULL DEFAULT (0),
    Minutes bit NOT NULL DEFAULT (0),
    Waittime int NOT NULL DEFAULT (0),
    EveryX nvarchar(1) NOT NULL DEFAULT ('H'),
    EveryXvalue int NOT NULL DEFAULT (0)
)
GO
-- Reports: the reports that the report pages list and run. A standard report has no ReportQuery: it
-- runs the named query of its name below and cannot be changed; the report editor saves the others with their SQL.
CREATE TABLE tsysReports (
    ReportName nvarchar(150) NOT NULL PRIMARY KEY,
    ReportTitle nvarchar(300) NOT NULL,
    ReportQuery nvarchar(max) NULL,
    LastSaved datetime NULL,
    LastSavedBy nvarchar(300) NULL
)
GO
INSERT INTO tsysReports (ReportName, ReportTitle) VALUES ('Web50getdevicebytype', 'Assets of a type'),
    ('Web50GetChassis', 'Assets with a chassis type'), ('web50getbymanufacturer', 'Assets of a manufacturer'),
    ('web50scannedlicensekeys', 'Scanned license keys')
GO
CREATE TABLE tblSerialnumber (
    SerialID int IDENTITY(1,1) PRIMARY KEY,
    AssetID int NOT NULL,
    Product nvarchar(300) NULL,
    ProductKey nvarchar(150) NULL
)
GO
CREATE PROCEDURE Web50getdevicebytype @devicetype int AS
SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename, tblAssets.IPAddress, tblAssets.Lastseen
FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssets.Assettype = @devicetype
ORDER BY tblAssets.AssetName
GO
CREATE PROCEDURE Web50GetChassis @chassis int AS
SELECT tblAssets.AssetID, tblAssets.AssetName, ISNULL(tsysChassisTypes.Chassis, 'Not scanned') AS Chassis, tblAssetCustom.Manufacturer, tblAssetCustom.Model
FROM tblAssets LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
LEFT JOIN tsysChassisTypes ON tsysChassisTypes.ChassisType = tblAssetCustom.ChassisType
WHERE ISNULL(tblAssetCustom.ChassisType, 0) = CAST(@chassis AS int)
ORDER BY tblAssets.AssetName
GO
CREATE PROCEDURE web50getbymanufacturer @manufacturer nvarchar(150) AS
SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress
FROM tblAssets LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE ISNULL(tblAssetCustom.Manufacturer, '') = @manufacturer
ORDER BY tblAssets.AssetName
GO
CREATE PROCEDURE web50scannedlicensekeys AS
SELECT tblAssets.AssetID, tblAssets.AssetName, tblSerialnumber.Product, tblSerialnumber.ProductKey
FROM tblSerialnumber INNER JOIN tblAssets ON tblAssets.AssetID = tblSerialnumber.AssetID
ORDER BY tblSerialnumber.Product, tblAssets.AssetName
GO
-- Helpdesk and user pages: ticket notes, helpdesk email actions and their IMAP login accounts
CREATE TABLE htblnotes (
    noteid int IDENTITY(1,1) PRIMARY KEY,
    ticketid int NOT NULL,
    note nvarchar(max) NULL
)
GO
CREATE TABLE htblimapaccounts (
    imapaccountid int IDENTITY(1,1) PRIMARY KEY,
    username nvarchar(300) NOT NULL
)
GO
CREATE TABLE htblemailactions (
    emailactionid int IDENTITY(1,1) PRIMARY KEY,
    title nvarchar(300) NULL,
    emailaddress nvarchar(300) NULL,
    assetlistid int NOT NULL DEFAULT (0),
    assetlist nvarchar(300) NULL,
    accountnumber int NOT NULL DEFAULT (0),
    imapaccountid int NOT NULL DEFAULT (0)
)
GO
-- Asset pages: location, PrintPreview, Map, QuickSearch, goto, events
CREATE TABLE tblNtlog (
    EventlogID int IDENTITY(1,1) PRIMARY KEY,
    AssetID int NOT NULL,
    Logfile nvarchar(150) NULL,
    Eventtype int NOT NULL,
    Eventcode int NOT NULL,
    Sourcename nvarchar(300) NULL,
    Username nvarchar(300) NULL,
    Message nvarchar(max) NULL,
    TimeGenerated datetime NOT NULL
)
GO
CREATE PROCEDURE web50getEvents @comp int, @source nvarchar(300) AS
SELECT TimeGenerated AS timegenerated, Eventtype, Sourcename, Eventcode, Logfile AS logfile, Username AS [User], Message
FROM tblNtlog WHERE AssetID = @comp AND Sourcename LIKE @source ORDER BY TimeGenerated DESC
GO
CREATE PROCEDURE web50getsources @comp int AS
SELECT DISTINCT Sourcename FROM tblNtlog WHERE AssetID = @comp ORDER BY Sourcename
GO
CREATE PROCEDURE web50fullsearch @q nvarchar(300), @qf nvarchar(300) AS
SELECT CAST(tblAssets.AssetID AS nvarchar(20)) AS searchfield, 1 AS type, tblAssets.AssetName AS line1, ISNULL(tblAssets.IPAddress, '') AS line2, ISNULL(tsysAssetTypes.AssetTypeIcon16, '') AS thumbnail
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
WHERE tblAssets.AssetName LIKE @qf OR tblAssets.IPAddress LIKE @q
UNION ALL
SELECT tblADusers.Userdomain + '\' + tblADusers.Username, 4, CASE WHEN tblADusers.Displayname IS NULL OR tblADusers.Displayname = '' THEN tblADusers.Username ELSE tblADusers.Displayname END,
    tblADusers.Userdomain + '\' + tblADusers.Username, tblADusers.Username
FROM tblADusers WHERE tblADusers.Username LIKE @q OR tblADusers.Displayname LIKE @qf
ORDER BY line1
GO
