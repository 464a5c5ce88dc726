-- Schema of the RenroRel service stand-in (SQLite). Declared types map through Mono.Data.Sqlite:
-- INTEGER/BIGINT -> Int64, INT -> Int32, BIT -> Boolean, FLOAT -> Double, DATETIME -> DateTime,
-- VARCHAR -> String. Text compares case-insensitively. REFERENCES name the links that joined
-- fields follow (ContainerDetailTO.OrderNumber, RFIDOrderLineTO.ProductName, ...); SQLite does not
-- enforce them, so OrderLineId and ParentId may hold -1 (none).

CREATE TABLE BackendInstance (
	Id INTEGER PRIMARY KEY,
	InstanceName VARCHAR COLLATE NOCASE,
	OrderType INT NOT NULL DEFAULT 10,	-- 10 RFID, 20 non-RFID, 30 both
	HostType INT NOT NULL DEFAULT 30	-- 10 fully host-driven, 20 partly, 30 stand-alone
);

CREATE TABLE Company (
	Id INTEGER PRIMARY KEY,
	CompanyName VARCHAR COLLATE NOCASE,
	CompanyPrefix VARCHAR,			-- EPC company prefix, digits only
	PrefixIndex INT NOT NULL DEFAULT 0	-- company prefix index of the 64-bit tags
);

CREATE TABLE Product (
	Id INTEGER PRIMARY KEY,
	CompanyId BIGINT REFERENCES Company(Id),
	ProductName VARCHAR COLLATE NOCASE,
	ProductCode VARCHAR COLLATE NOCASE,
	ItemReference VARCHAR			-- EPC item reference (indicator digit first), digits only
);

CREATE TABLE Printer (
	Id INTEGER PRIMARY KEY,
	PrinterName VARCHAR COLLATE NOCASE
);

CREATE TABLE LabelTemplate (
	Id INTEGER PRIMARY KEY,
	Name VARCHAR COLLATE NOCASE
);

CREATE TABLE RFIDOrderHeader (
	Id INTEGER PRIMARY KEY,
	OrderNumber VARCHAR COLLATE NOCASE,
	OrderDate DATETIME,
	OrderStatus INT NOT NULL DEFAULT 5,	-- 5 Created, 10 InProcess, 15 ClosedNotSynced, 20 Closed
	CommissionEaches BIT NOT NULL DEFAULT 0,
	SyncWithHost BIT NOT NULL DEFAULT 0,
	RFIDOrder BIT NOT NULL DEFAULT 1,
	BackendInstanceId BIGINT REFERENCES BackendInstance(Id),
	FromBackend BIT NOT NULL DEFAULT 0,
	ExternalOrderKey VARCHAR COLLATE NOCASE,
	AddDate DATETIME,
	AddWho VARCHAR COLLATE NOCASE
);

CREATE TABLE RFIDOrderLine (
	Id INTEGER PRIMARY KEY,
	OrderId BIGINT REFERENCES RFIDOrderHeader(Id),
	OrderLineNumber INT,
	CompanyId BIGINT REFERENCES Company(Id),
	ProductId BIGINT REFERENCES Product(Id),
	Quantity FLOAT,
	PalletCount INT,			-- units a pallet
	CaseCount INT,				-- units a case
	PackSize INT NOT NULL DEFAULT 0,
	LineStatus INT NOT NULL DEFAULT 5,	-- 5 Created, 10 InProcess, 15 Closed
	FromBackend BIT NOT NULL DEFAULT 0,
	AddDate DATETIME,
	AddWho VARCHAR COLLATE NOCASE
);

CREATE TABLE ContainerDetail (
	Id INTEGER PRIMARY KEY,
	ContainerId VARCHAR COLLATE NOCASE,
	OrderId BIGINT REFERENCES RFIDOrderHeader(Id),
	OrderLineId BIGINT NOT NULL DEFAULT -1 REFERENCES RFIDOrderLine(Id),
	ParentId BIGINT NOT NULL DEFAULT -1,
	ContainerType INT NOT NULL DEFAULT 5,	-- 5 pallet, 10 case, 15 each
	IsParent BIT NOT NULL DEFAULT 0,
	ParentType INT,
	Quantity FLOAT,
	Status INT NOT NULL DEFAULT 5,		-- 5 Created, 10 Commissioned, 15 Printed, 20 Verified, 25 Closed
	FromBackend BIT NOT NULL DEFAULT 0,
	HumanReadableTag VARCHAR COLLATE NOCASE,
	EpcHex VARCHAR COLLATE NOCASE,		-- kept by Commission for Print and validation
	AddDate DATETIME,
	AddWho VARCHAR COLLATE NOCASE
);

-- The host system's side (stand-in): orders waiting for ImportOrders, and what SyncBack hands back.
CREATE TABLE HostOrder (
	Id INTEGER PRIMARY KEY,
	BackendInstanceId BIGINT REFERENCES BackendInstance(Id),
	OrderNumber VARCHAR COLLATE NOCASE,
	OrderDate DATETIME,
	RFIDOrder BIT NOT NULL DEFAULT 1,
	CommissionEaches BIT NOT NULL DEFAULT 0,
	SyncWithHost BIT NOT NULL DEFAULT 1,
	Imported BIT NOT NULL DEFAULT 0
);

CREATE TABLE HostOrderLine (
	Id INTEGER PRIMARY KEY,
	HostOrderId BIGINT REFERENCES HostOrder(Id),
	OrderLineNumber INT,
	CompanyId BIGINT REFERENCES Company(Id),
	ProductId BIGINT REFERENCES Product(Id),
	Quantity FLOAT,
	PalletCount INT,
	CaseCount INT
);

CREATE TABLE HostSyncBack (
	Id INTEGER PRIMARY KEY,
	BackendInstanceId BIGINT REFERENCES BackendInstance(Id),
	OrderNumber VARCHAR COLLATE NOCASE,
	OrderLineNumber INT,
	ContainerId VARCHAR COLLATE NOCASE,	-- null for a line's own record
	ContainerType INT,
	HumanReadableTag VARCHAR COLLATE NOCASE,
	Quantity FLOAT,
	SyncDate DATETIME
);

-- The next EPC serial number Commission hands out.
CREATE TABLE SerialCounter (
	Id INTEGER PRIMARY KEY,
	NextSerial BIGINT NOT NULL
);
