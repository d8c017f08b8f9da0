-- Tables for rows that no other file names a table for, each with the columns its callers use.
-- Run on the account database beside the product's own tables.

-- A base record's custom-field values (CostomFieldServer.GetCostomField/UpdateCostomField/
-- AddCostomField): one row per record, costom1..costom20 as the edit pages send them; BaseType is
-- the basetype the helpers pass (Ktype, Ptype, AreaType, Stype, btype, gtype, ...).
CREATE TABLE CustomBaseInforValues (
    BaseType VARCHAR(20) NOT NULL,
    TypeId VARCHAR(50) NOT NULL,
    costom1 NVARCHAR(255), costom2 NVARCHAR(255), costom3 NVARCHAR(255), costom4 NVARCHAR(255), costom5 NVARCHAR(255),
    costom6 NVARCHAR(255), costom7 NVARCHAR(255), costom8 NVARCHAR(255), costom9 NVARCHAR(255), costom10 NVARCHAR(255),
    costom11 NVARCHAR(255), costom12 NVARCHAR(255), costom13 NVARCHAR(255), costom14 NVARCHAR(255), costom15 NVARCHAR(255),
    costom16 NVARCHAR(255), costom17 NVARCHAR(255), costom18 NVARCHAR(255), costom19 NVARCHAR(255), costom20 NVARCHAR(255),
    PRIMARY KEY (BaseType, TypeId)
);

-- The exported interface files (Account.LicenceHelper: LicenceExport stores, LicenceDownloader
-- sends them back by ID).
CREATE TABLE Licence (
    ID INT IDENTITY(1, 1) PRIMARY KEY,
    FileName NVARCHAR(255),
    CreateDate DATETIME,
    ETypeID VARCHAR(50),
    ContentType VARCHAR(100),
    FileSize INT,
    BinaryData VARBINARY(MAX),
    Memo NVARCHAR(500)
);

-- A car-repair card type's limited-times and special-price repair items (QpGridModelUtils'
-- servicelimit and servicespecial), and a card's own limited items and reminders (servicelimit,
-- remindevent); RepairItemsTypeID is the QP_RepairItems record, RowIndex the grid's order.
CREATE TABLE nVipCardSetLimitRepairItems (
    VipCardTypeId INT NOT NULL,
    RepairItemsTypeID VARCHAR(50) NOT NULL,
    VipPrice NUMERIC(18, 4),
    AllowUsedTimes NUMERIC(18, 4),
    RowIndex INT
);

CREATE TABLE nVipCardSetSpecialRepairItems (
    VipCardTypeId INT NOT NULL,
    RepairItemsTypeID VARCHAR(50) NOT NULL,
    VipPrice NUMERIC(18, 4),
    Discount NUMERIC(18, 4),
    RowIndex INT
);

CREATE TABLE nVipCardSignLimitRepairItems (
    VipCardId INT NOT NULL,
    RepairItemsTypeID VARCHAR(50) NOT NULL,
    VipPrice NUMERIC(18, 4),
    AllowUsedTimes NUMERIC(18, 4),
    RowIndex INT
);

CREATE TABLE nVipCardSignRemindEvent (
    VipCardId INT NOT NULL,
    RemindContent NVARCHAR(500),
    RemindDate DATETIME
);

-- The login page's registered theme (LoginService.GetTheme), on the master database: the assembly
-- of a theme plug-in, which implements CarpaClient.Plug.IPlugTheme; the login page reads the first row.
IF OBJECT_ID('master.dbo.LoginTheme') IS NULL
    CREATE TABLE master.dbo.LoginTheme (Theme varbinary(max) NULL);
