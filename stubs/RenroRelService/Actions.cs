// Part of the RenroRel service stand-in (see Program.cs): the client's actions.
// Explode builds a line's containers, Commission tags them through TalneVio.Encode, Print writes
// each label to a file in the spool folder (the printer is a device), GenerateValidationFile writes
// the file that the validator program reads, and ImportOrders and SyncBack work on the host
// system's own records, which the tables HostOrder, HostOrderLine and HostSyncBack stand in for.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TalneVio;

namespace RenroRelService
{
	public partial class RenroRelOperations
	{
		#region Members

		/// <summary>
		/// Where GenerateValidationFile writes when the client sends no folder (its
		/// validationfilepath setting is empty): DorraTix/validation in the user's local application
		/// data folder (~/.local/share on Linux). The validator stand-in PalletBuilderApp reads the
		/// same folder.
		/// </summary>
		public static readonly string DefaultValidationFolder = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DorraTix", "validation");

		/// <summary>
		/// The container types of each explosion kind the ExplodeOptions dialog sends (1 to 8):
		/// pallets 5, cases 10, eaches 15. Kinds 3, 6 and 7 are loose: full containers of each type
		/// and the rest in the next type; the others nest each type in the one before.
		/// </summary>
		private static readonly int[][] s_aiExplosions =
			{ new[] { 5 }, new[] { 5, 10 }, new[] { 5, 10 }, new[] { 10 }, new[] { 15 }, new[] { 10, 15 }, new[] { 5, 10, 15 }, new[] { 5, 10, 15 } };

		private static readonly string[] s_asEncodings = { "SGTIN96", "SGTIN64", "SSCC96", "SSCC64" };

		#endregion

		#region Explode

		/// <summary>
		/// Builds the containers of a line (i_bByOrderLine) or of every line of an order from the
		/// line's Quantity, PalletCount (units a pallet) and CaseCount (units a case), all at
		/// status 5; a parent holds the sum of its children. Only lines at status 5 without
		/// containers are exploded. Null on success; a fault otherwise.
		/// </summary>
		public string Explode(long i_lOrderId, long i_lOrderLineId, bool i_bByOrderLine, int i_iExplosionType)
		{
			if (i_iExplosionType < 1 || i_iExplosionType > s_aiExplosions.Length)
				throw new ArgumentException("The explosion kind " + i_iExplosionType + " is not one of 1 to 8.");
			int[] aiTypes = s_aiExplosions[i_iExplosionType - 1];
			bool bNested = i_iExplosionType != 3 && i_iExplosionType != 6 && i_iExplosionType != 7;
			DataTable oLines = Query("select l.*, h.OrderNumber, (select count(*) from ContainerDetail c where c.OrderLineId = l.Id) as Containers"
				+ " from RFIDOrderLine l join RFIDOrderHeader h on h.Id = l.OrderId where "
				+ (i_bByOrderLine ? "l.Id = @p1" : "l.OrderId = @p0") + " order by l.OrderLineNumber", i_lOrderId, i_lOrderLineId);
			if (oLines.Rows.Count == 0)
				throw new ArgumentException(i_bByOrderLine ? "There is no order line " + i_lOrderLineId + "." : "The order " + i_lOrderId + " has no lines to explode.");

			using (var oTx = m_oConnection.BeginTransaction())
			{
				foreach (DataRow oLine in oLines.Rows)
				{
					string sLine = "Line " + oLine["OrderLineNumber"] + " of order " + oLine["OrderNumber"];
					if (Convert.ToInt32(oLine["LineStatus"]) != 5 || Convert.ToInt64(oLine["Containers"]) > 0)
						throw new InvalidOperationException(sLine + " is not at Created or has containers already; only a line without containers is exploded.");
					Func<string, double> Number = s => oLine.IsNull(s) ? 0 : Convert.ToDouble(oLine[s]);
					double[] adUnits = aiTypes.Select(i => i == 5 ? Number("PalletCount") : i == 10 ? Number("CaseCount") : 1).ToArray();
					if (Number("Quantity") < 0 || adUnits.Any(d => d <= 0))
						throw new ArgumentException(sLine + " needs a Quantity of 0 or more and a Pallet Count and Case Count above 0 to be exploded that way.");
					Build(oLine, -1, aiTypes, adUnits, 0, bNested, Number("Quantity"));
				}
				oTx.Commit();
			}
			return null;
		}

		/// <summary>
		/// Puts i_dQuantity units of the line into containers of type i_aiTypes[i_iLevel] of
		/// i_adUnits[i_iLevel] units, the last one taking the rest. A nested level fills each
		/// container with the next level; a loose level takes full containers only and leaves the
		/// rest, unparented, to the next level.
		/// </summary>
		private void Build(DataRow i_oLine, long i_lParentId, int[] i_aiTypes, double[] i_adUnits, int i_iLevel, bool i_bNested, double i_dQuantity)
		{
			bool bLast = i_iLevel == i_aiTypes.Length - 1;
			while (i_dQuantity > 0 && (i_bNested || bLast || i_dQuantity >= i_adUnits[i_iLevel]))
			{
				double dHere = Math.Min(i_adUnits[i_iLevel], i_dQuantity);
				bool bParent = i_bNested && !bLast;
				Execute("insert into ContainerDetail (OrderId, OrderLineId, ParentId, ContainerType, IsParent, Quantity, Status, AddDate, AddWho)"
					+ " values (@p0, @p1, @p2, @p3, @p4, @p5, 5, @p6, 'explode')",
					i_oLine["OrderId"], i_oLine["Id"], i_lParentId, i_aiTypes[i_iLevel], bParent, dHere, DateTime.Now);
				long lId = LastId();
				Execute("update ContainerDetail set ContainerId = @p0 where Id = @p1", "PCE"[i_aiTypes[i_iLevel] / 5 - 1] + "-" + lId, lId);
				if (bParent)
					Build(i_oLine, lId, i_aiTypes, i_adUnits, i_iLevel + 1, true, dHere);
				i_dQuantity -= dHere;
			}
			if (!bLast && !i_bNested)
				Build(i_oLine, -1, i_aiTypes, i_adUnits, i_iLevel + 1, false, i_dQuantity);
		}

		private long LastId()
		{
			return Convert.ToInt64(Query("select last_insert_rowid()").Rows[0][0]);
		}

		#endregion

		#region Commission and print

		/// <summary>
		/// Tags the containers in scope (a container and those below it, else a line, else an
		/// order) that are still at status 5, each with the next serial of SerialCounter, the
		/// company prefix of the line's company and the item reference of its product: Status 10,
		/// HumanReadableTag and EpcHex stored, the line and the order at 10. "" when all were
		/// tagged; lblChkStatus when none was at 5; lblMissingOrdrLnFlds when some had no line,
		/// company prefix or item reference to be tagged with (they stay at 5).
		/// </summary>
		public string Commission(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sEncodingType)
		{
			if (!s_asEncodings.Contains(i_sEncodingType))
				throw new ArgumentException("The encoding type '" + i_sEncodingType + "' is not one of " + string.Join(", ", s_asEncodings) + ".");
			DataRow[] aoRows = Scope(i_lOrderId, i_lOrderLineId, i_lContainerId).Select("Status = 5");
			if (aoRows.Length == 0)
				return "lblChkStatus";
			bool bSscc = i_sEncodingType.StartsWith("SSCC");
			int iLeft = 0;
			using (var oTx = m_oConnection.BeginTransaction())
			{
				long lSerial = Convert.ToInt64(Query("select NextSerial from SerialCounter where Id = 1").Rows[0][0]);
				foreach (DataRow oRow in aoRows)
				{
					string sPrefix = oRow["CompanyPrefix"] as string, sItem = oRow["ItemReference"] as string;
					if (string.IsNullOrEmpty(sPrefix) || (!bSscc && string.IsNullOrEmpty(sItem)))
					{
						iLeft++;
						continue;
					}
					// An SSCC's serial reference (extension digit first) fills its 17 digits with the prefix.
					string sSerial = lSerial.ToString(CultureInfo.InvariantCulture);
					Encode oEncode = new Encode();
					oEncode.EncodeTag(i_sEncodingType, 1, sPrefix, Convert.ToInt32(oRow["PrefixIndex"]), sItem,
						bSscc ? sSerial.PadLeft(17 - sPrefix.Length, '0') : sSerial, Convert.ToInt32(oRow["ContainerType"]));
					lSerial++;
					Execute("update ContainerDetail set Status = 10, HumanReadableTag = @p0, EpcHex = @p1 where Id = @p2",
						oEncode.HumanReadableTags[0], oEncode.HexaDecimalTags[0], oRow["Id"]);
					Execute("update RFIDOrderLine set LineStatus = 10 where Id = @p0 and LineStatus < 10", oRow["OrderLineId"]);
					Execute("update RFIDOrderHeader set OrderStatus = 10 where Id = @p0 and OrderStatus < 10", oRow["OrderId"]);
				}
				Execute("update SerialCounter set NextSerial = @p0 where Id = 1", lSerial);
				oTx.Commit();
			}
			return iLeft == 0 ? "" : "lblMissingOrdrLnFlds";
		}

		/// <summary>
		/// Writes a label file (printer, template, order, container, tag) into the spool folder for
		/// each tagged container in scope (status 10 or 15) and moves it to 15. False for an unknown
		/// printer or template, or when no container in scope had a tag.
		/// </summary>
		public bool Print(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sPrinterName, string i_sTemplateName)
		{
			if (Query("select Id from Printer where PrinterName = @p0", i_sPrinterName).Rows.Count == 0
				|| Query("select Id from LabelTemplate where Name = @p0", i_sTemplateName).Rows.Count == 0)
				return false;
			if (m_sSpoolFolder == null)
				throw new InvalidOperationException("The service stand-in was started without a spool folder (its third argument).");
			DataRow[] aoRows = Scope(i_lOrderId, i_lOrderLineId, i_lContainerId).Select("Status = 10 or Status = 15");
			Directory.CreateDirectory(m_sSpoolFolder);
			string sStamp = DateTime.Now.ToString("yyyyMMdd-HHmmssfff", CultureInfo.InvariantCulture);
			foreach (DataRow oRow in aoRows)
			{
				File.WriteAllText(Path.Combine(m_sSpoolFolder, sStamp + "-" + oRow["Id"] + ".label"), string.Format(
					"Printer: {0}\nTemplate: {1}\nOrder: {2}\nLine: {3}\nContainer: {4} (type {5}, quantity {6})\nTag: {7}\nEPC: {8}\n",
					i_sPrinterName, i_sTemplateName, oRow["OrderNumber"], oRow["OrderLineNumber"], oRow["ContainerId"],
					oRow["ContainerType"], oRow["Quantity"], oRow["HumanReadableTag"], oRow["EpcHex"]));
				Execute("update ContainerDetail set Status = 15 where Id = @p0 and Status = 10", oRow["Id"]);
			}
			return aoRows.Length > 0;
		}

		/// <summary>
		/// The containers in scope with what tagging and labels need: the container i_lContainerId
		/// (first) and every one below it; else, with i_lContainerId -1, those of the line
		/// i_lOrderLineId; else those of the order i_lOrderId.
		/// </summary>
		private DataTable Scope(long i_lOrderId, long i_lOrderLineId, long i_lContainerId)
		{
			return Query("with recursive Tree(Id) as (select Id from ContainerDetail where Id = @p2"
				+ " union all select c.Id from ContainerDetail c join Tree t on c.ParentId = t.Id)"
				+ " select c.Id, c.ContainerId, c.OrderId, c.OrderLineId, c.ParentId, c.ContainerType, c.Quantity, c.Status,"
				+ " c.HumanReadableTag, c.EpcHex, h.OrderNumber, l.OrderLineNumber, co.CompanyPrefix, co.PrefixIndex, p.ItemReference"
				+ " from ContainerDetail c left join RFIDOrderHeader h on h.Id = c.OrderId left join RFIDOrderLine l on l.Id = c.OrderLineId"
				+ " left join Company co on co.Id = l.CompanyId left join Product p on p.Id = l.ProductId"
				+ " where case when @p2 <> -1 then c.Id in (select Id from Tree) when @p1 <> -1 then c.OrderLineId = @p1 else c.OrderId = @p0 end"
				+ " order by c.Id <> @p2, c.Id", i_lOrderId, i_lOrderLineId, i_lContainerId);
		}

		#endregion

		#region Validation

		/// <summary>True when every container below the container has Status 10 or more.</summary>
		public bool AllChildrenCommissioned(long i_lContainerId)
		{
			return Tree(i_lContainerId).Rows.Cast<DataRow>().Skip(1).All(o => Convert.ToInt32(o["Status"]) >= 10);
		}

		/// <summary>
		/// Writes the tags of the container and of every container below it to a file in
		/// i_sValidationPath, or in DefaultValidationFolder when it is null or empty, for the
		/// validator program; false when one of them has no tag. The client always sends
		/// i_bCommissionEaches false; every container below is listed.
		/// </summary>
		public bool GenerateValidationFile(long i_lContainerId, bool i_bCommissionEaches, string i_sValidationPath)
		{
			DataTable oTree = Tree(i_lContainerId);
			if (oTree.Rows.Cast<DataRow>().Any(o => o.IsNull("EpcHex")))
				return false;
			string[] asColumns = { "Id", "ContainerId", "ParentId", "ContainerType", "Quantity", "HumanReadableTag", "EpcHex" };
			StringBuilder oText = new StringBuilder("DorraTix validation file: container " + oTree.Rows[0]["ContainerId"]
				+ " of order " + oTree.Rows[0]["OrderNumber"] + ", " + oTree.Rows.Count + " tags, written " + DateTime.Now.ToString("s") + "\n");
			oText.Append(string.Join("\t", asColumns) + "\n");
			foreach (DataRow oRow in oTree.Rows)
				oText.Append(string.Join("\t", asColumns.Select(s => Convert.ToString(oRow[s], CultureInfo.InvariantCulture))) + "\n");
			string sFolder = string.IsNullOrEmpty(i_sValidationPath) ? DefaultValidationFolder : i_sValidationPath;
			Directory.CreateDirectory(sFolder);
			File.WriteAllText(Path.Combine(sFolder, "container-" + i_lContainerId + "-"
				+ DateTime.Now.ToString("yyyyMMdd-HHmmssfff", CultureInfo.InvariantCulture) + ".txt"), oText.ToString());
			return true;
		}

		/// <summary>The container (first) and every container below it; a fault when there is no such container.</summary>
		private DataTable Tree(long i_lContainerId)
		{
			DataTable oTree = Scope(-1, -1, i_lContainerId);
			if (oTree.Rows.Count == 0)
				throw new ArgumentException("There is no container with Id " + i_lContainerId + ".");
			return oTree;
		}

		#endregion

		#region The host system

		/// <summary>
		/// Takes the host's waiting orders and their lines from its queue (HostOrder, HostOrderLine)
		/// into RFIDOrderHeader and RFIDOrderLine, FromBackend set, at status 5; each order comes in
		/// once. True when any came in.
		/// </summary>
		public bool ImportOrders(long i_lBackendInstanceId)
		{
			DataTable oWaiting = Query("select Id from HostOrder where BackendInstanceId = @p0 and Imported = 0 order by Id", i_lBackendInstanceId);
			using (var oTx = m_oConnection.BeginTransaction())
			{
				foreach (DataRow oHostOrder in oWaiting.Rows)
				{
					Execute("insert into RFIDOrderHeader (OrderNumber, OrderDate, OrderStatus, CommissionEaches, SyncWithHost, RFIDOrder,"
						+ " BackendInstanceId, FromBackend, ExternalOrderKey, AddDate, AddWho) select OrderNumber, OrderDate, 5, CommissionEaches,"
						+ " SyncWithHost, RFIDOrder, BackendInstanceId, 1, 'HOST-' || Id, @p1, 'host' from HostOrder where Id = @p0",
						oHostOrder["Id"], DateTime.Now);
					Execute("insert into RFIDOrderLine (OrderId, OrderLineNumber, CompanyId, ProductId, Quantity, PalletCount, CaseCount, PackSize,"
						+ " LineStatus, FromBackend, AddDate, AddWho) select @p2, OrderLineNumber, CompanyId, ProductId, Quantity,"
						+ " PalletCount, CaseCount, CaseCount, 5, 1, @p1, 'host' from HostOrderLine where HostOrderId = @p0 order by Id",
						oHostOrder["Id"], DateTime.Now, LastId());
					Execute("update HostOrder set Imported = 1 where Id = @p0", oHostOrder["Id"]);
				}
				oTx.Commit();
			}
			return oWaiting.Rows.Count > 0;
		}

		/// <summary>
		/// Hands an order's lines and containers back into the host's records (HostSyncBack; a
		/// line's own record has no ContainerId) and moves the order to 20 (Closed):
		/// lblOperationSuccess. lblCannotSyncOrder when the order is not the host's, not marked
		/// SyncWithHost, or neither at 15 nor a non-RFID order at 5. The client always sends
		/// i_lOrderLineId -1: the whole order goes back.
		/// </summary>
		public string SyncBack(long i_lOrderId, long i_lOrderLineId, long i_lBackendInstId)
		{
			DataTable oOrder = Query("select * from RFIDOrderHeader where Id = @p0 and BackendInstanceId = @p1 and SyncWithHost = 1"
				+ " and (OrderStatus = 15 or (OrderStatus = 5 and RFIDOrder = 0))", i_lOrderId, i_lBackendInstId);
			if (oOrder.Rows.Count == 0)
				return "lblCannotSyncOrder";
			using (var oTx = m_oConnection.BeginTransaction())
			{
				Execute("insert into HostSyncBack (BackendInstanceId, OrderNumber, OrderLineNumber, ContainerId, ContainerType, HumanReadableTag, Quantity, SyncDate)"
					+ " select @p1, @p2, OrderLineNumber, null, null, null, Quantity, @p3 from RFIDOrderLine where OrderId = @p0"
					+ " union all select @p1, @p2, l.OrderLineNumber, c.ContainerId, c.ContainerType, c.HumanReadableTag, c.Quantity, @p3"
					+ " from ContainerDetail c left join RFIDOrderLine l on l.Id = c.OrderLineId where c.OrderId = @p0",
					i_lOrderId, i_lBackendInstId, oOrder.Rows[0]["OrderNumber"], DateTime.Now);
				Execute("update RFIDOrderHeader set OrderStatus = 20 where Id = @p0", i_lOrderId);
				oTx.Commit();
			}
			return "lblOperationSuccess";
		}

		#endregion
	}
}
