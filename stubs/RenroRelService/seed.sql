-- Seed data of the RenroRel service stand-in: something for every action of the client to work on.
-- Host 1 is stand-alone (HostType 30, RFID and non-RFID orders): orders SO-1001..SO-1012, new
-- orders are typed in by hand; SO-1003's line waits to be exploded (61 units, 24 a pallet, 8 a
-- case: every explosion kind leaves part-filled containers). Host 2 is fully host-driven
-- (HostType 10, RFID orders): HD-2001 waits to be synced back, HD-2002 to be exploded, HD-2003
-- and HD-2004 wait in the host's queue.

INSERT INTO BackendInstance (Id, InstanceName, OrderType, HostType) VALUES
	(1, 'Stand-alone warehouse', 30, 30),
	(2, 'Host ERP (fully host-driven)', 10, 10);

INSERT INTO Company (Id, CompanyName, CompanyPrefix, PrefixIndex) VALUES
	(1, 'Dorra Foods', '0614141', 1),
	(2, 'Vio Beverages', '0012345', 2);

INSERT INTO Product (Id, CompanyId, ProductName, ProductCode, ItemReference) VALUES
	(1, 1, 'Tomato Soup 12oz', 'TS-12', '012345'),
	(2, 1, 'Chicken Broth 32oz', 'CB-32', '054321'),
	(3, 2, 'Sparkling Water 1l', 'SW-1L', '011111'),
	(4, 2, 'Orange Juice 2l', 'OJ-2L', '022222');

INSERT INTO Printer (Id, PrinterName) VALUES (1, 'Dock printer 1'), (2, 'Dock printer 2');
INSERT INTO LabelTemplate (Id, Name) VALUES (1, 'Pallet label 4x6'), (2, 'Case label 4x2');

INSERT INTO RFIDOrderHeader (Id, OrderNumber, OrderDate, OrderStatus, CommissionEaches, SyncWithHost, RFIDOrder, BackendInstanceId, FromBackend, ExternalOrderKey, AddDate, AddWho) VALUES
	(1, 'SO-1001', '2026-01-05 09:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-05 09:00:00', 'seed'),
	(2, 'SO-1002', '2026-01-05 09:10:00', 5, 1, 0, 1, 1, 0, NULL, '2026-01-05 09:10:00', 'seed'),
	(3, 'SO-1003', '2026-01-06 10:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-06 10:00:00', 'seed'),
	(4, 'SO-1004', '2026-01-06 11:00:00', 10, 0, 0, 1, 1, 0, NULL, '2026-01-06 11:00:00', 'seed'),
	(5, 'SO-1005', '2026-01-07 08:30:00', 15, 0, 0, 1, 1, 0, NULL, '2026-01-07 08:30:00', 'seed'),
	(6, 'SO-1006', '2026-01-07 09:30:00', 20, 0, 0, 1, 1, 0, NULL, '2026-01-07 09:30:00', 'seed'),
	(7, 'SO-1007', '2026-01-08 14:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-08 14:00:00', 'seed'),
	(8, 'SO-1008', '2026-01-08 15:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-08 15:00:00', 'seed'),
	(9, 'SO-1009', '2026-01-09 08:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-09 08:00:00', 'seed'),
	(10, 'SO-1010', '2026-01-09 09:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-09 09:00:00', 'seed'),
	(11, 'SO-1011', '2026-01-12 10:00:00', 5, 0, 0, 0, 1, 0, NULL, '2026-01-12 10:00:00', 'seed'),
	(12, 'SO-1012', '2026-01-12 11:00:00', 5, 0, 0, 1, 1, 0, NULL, '2026-01-12 11:00:00', 'seed'),
	(13, 'HD-2001', '2026-01-02 07:00:00', 15, 0, 1, 1, 2, 1, 'ERP-2001', '2026-01-02 07:05:00', 'host'),
	(14, 'HD-2002', '2026-01-03 07:00:00', 5, 0, 1, 1, 2, 1, 'ERP-2002', '2026-01-03 07:05:00', 'host');

INSERT INTO RFIDOrderLine (Id, OrderId, OrderLineNumber, CompanyId, ProductId, Quantity, PalletCount, CaseCount, PackSize, LineStatus, FromBackend, AddDate, AddWho) VALUES
	(1, 1, 1, 1, 1, 60, 24, 12, 12, 5, 0, '2026-01-05 09:00:00', 'seed'),
	(2, 1, 2, 1, 2, 48, 48, 12, 12, 5, 0, '2026-01-05 09:00:00', 'seed'),
	(3, 2, 1, 2, 3, 96, 48, 6, 6, 5, 0, '2026-01-05 09:10:00', 'seed'),
	(4, 13, 1, 1, 1, 24, 24, 12, 12, 15, 1, '2026-01-02 07:05:00', 'host'),
	(5, 14, 1, 2, 4, 72, 36, 6, 6, 5, 1, '2026-01-03 07:05:00', 'host'),
	(6, 3, 1, 1, 2, 61, 24, 8, 8, 5, 0, '2026-01-06 10:00:00', 'seed');

-- SO-1001 line 1: a pallet holding two cases, a loose case and two loose eaches; SO-1001 also has
-- an empty pallet on no line (OrderLineId -1). HD-2001: a printed
-- pallet with two cases, tagged SSCC-96 (company prefix 0614141, serials 1 to 3).
INSERT INTO ContainerDetail (Id, ContainerId, OrderId, OrderLineId, ParentId, ContainerType, IsParent, ParentType, Quantity, Status, FromBackend, HumanReadableTag, EpcHex, AddDate, AddWho) VALUES
	(1, 'P-1001-1', 1, 1, -1, 5, 1, NULL, 24, 5, 0, NULL, NULL, '2026-01-05 09:20:00', 'seed'),
	(2, 'C-1001-1', 1, 1, 1, 10, 0, NULL, 12, 5, 0, NULL, NULL, '2026-01-05 09:20:00', 'seed'),
	(3, 'C-1001-2', 1, 1, 1, 10, 0, NULL, 12, 5, 0, NULL, NULL, '2026-01-05 09:20:00', 'seed'),
	(4, 'C-1001-3', 1, 1, -1, 10, 0, NULL, 12, 5, 0, NULL, NULL, '2026-01-05 09:21:00', 'seed'),
	(5, 'E-1001-1', 1, 1, -1, 15, 0, NULL, 1, 5, 0, NULL, NULL, '2026-01-05 09:22:00', 'seed'),
	(6, 'E-1001-2', 1, 1, -1, 15, 0, NULL, 1, 5, 0, NULL, NULL, '2026-01-05 09:22:00', 'seed'),
	(7, 'P-2001-1', 13, 4, -1, 5, 1, NULL, 24, 15, 0, '006141410000000012', '3114257BF400000001000000', '2026-01-02 08:00:00', 'host'),
	(8, 'C-2001-1', 13, 4, 7, 10, 0, NULL, 12, 15, 0, '006141410000000029', '3114257BF400000002000000', '2026-01-02 08:00:00', 'host'),
	(9, 'C-2001-2', 13, 4, 7, 10, 0, NULL, 12, 15, 0, '006141410000000036', '3114257BF400000003000000', '2026-01-02 08:00:00', 'host'),
	(10, 'P-1001-2', 1, -1, -1, 5, 0, NULL, 0, 5, 0, NULL, NULL, '2026-01-05 09:25:00', 'seed');

INSERT INTO HostOrder (Id, BackendInstanceId, OrderNumber, OrderDate, RFIDOrder, CommissionEaches, SyncWithHost, Imported) VALUES
	(1, 2, 'HD-2003', '2026-01-10 07:00:00', 1, 0, 1, 0),
	(2, 2, 'HD-2004', '2026-01-11 07:00:00', 1, 1, 1, 0);

INSERT INTO HostOrderLine (Id, HostOrderId, OrderLineNumber, CompanyId, ProductId, Quantity, PalletCount, CaseCount) VALUES
	(1, 1, 1, 1, 1, 48, 24, 12),
	(2, 1, 2, 1, 2, 24, 24, 12),
	(3, 2, 1, 2, 3, 36, 36, 6);

INSERT INTO SerialCounter (Id, NextSerial) VALUES (1, 4);
