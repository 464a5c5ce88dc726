using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using DorraTix.DorraTixWebService;
using RenroRelOperations = RenroRelService.RenroRelOperations;
using TalneVio;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The actions over the service stand-in, called as the client's dialogs call the
	/// proxy and read back through the client's classes; then the actions' rules.
	/// </summary>
	public class ActionTests : IDisposable
	{
		#region Members and helpers

		// SO-1003's line 1 (Chicken Broth 32oz of Dorra Foods): 61 units, 24 a pallet, 8 a case.
		private const long ORDER = 3, LINE = 6;

		/// <summary>
		/// xUnit builds a new instance of the test class for each test, so every test gets its own
		/// fixture, and Dispose releases it afterwards.
		/// </summary>
		private readonly ServiceFixture m_oService = new ServiceFixture();

		public void Dispose()
		{
			m_oService.Dispose();
		}

		private RenroRel Proxy
		{
			get { return m_oService.m_oProxy; }
		}

		/// <summary>The containers of the line, by Id; of one type, or all with i_iType 0.</summary>
		private DataRow[] Containers(int i_iType)
		{
			// Filters are XML: a condition is <c> holding a field name, an operator and a value,
			// and <l> joins conditions with its <op>.
			string sFilter = "<c><n>ContainerDetailTO.OrderLineId</n><op>eq</op><v>" + LINE + "</v></c>";
			if (i_iType != 0)
				sFilter = "<l><op>and</op>" + sFilter + "<c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>" + i_iType + "</v></c></l>";
			// Ordered by Id so that positions such as [1] follow Id order; tests index into the
			// result by that order.
			return Proxy.GetData(new ListRequest { m_sSelection = "ContainerDetailTO.*", m_sFilterXml = sFilter, m_sOrderBy = "ContainerDetailTO.Id asc" })
				.Tables[0].Rows.Cast<DataRow>().ToArray();
		}

		/// <summary>
		/// Values stay boxed with their column's type, so expected arrays must match it: 24.0 for a
		/// double column, not 24.
		/// </summary>
		private static object[] Column(DataRow[] i_aoRows, string i_sField)
		{
			return i_aoRows.Select(o => o[i_sField]).ToArray();
		}

		/// <summary>The line exploded into pallets holding cases and tagged SGTIN-96, as the dialogs send it.</summary>
		private void ExplodeAndCommission()
		{
			// The tests expect Explode to answer null and Commission to answer an empty string on
			// success; kind 2 is pallets holding their cases.
			Assert.Null(Proxy.Explode(ORDER, LINE, true, 2));
			Assert.Equal("", Proxy.Commission((int)ORDER, (int)LINE, -1, "SGTIN96"));
		}

		#endregion

		[Fact]
		public void ImportOrdersTakesTheHostsWaitingOrdersOnce()
		{
			// The second import finds no waiting orders left and answers false.
			Assert.True(Proxy.ImportOrders(ServiceFixture.HOST_DRIVEN_HOST));
			Assert.False(Proxy.ImportOrders(ServiceFixture.HOST_DRIVEN_HOST));

			// BaseType.m_lHostId is static, so this host stays set for the later reads in this
			// test.
			BaseType.m_lHostId = ServiceFixture.HOST_DRIVEN_HOST;
			Order oOrder = m_oService.Client(new Order());
			oOrder.GetFirstPage();
			DataRow[] aoOrders = oOrder.GetDataSet().Tables[0].Rows.Cast<DataRow>().ToArray();
			Assert.Equal(new object[] { "HD-2001", "HD-2002", "HD-2003", "HD-2004" }, Column(aoOrders, "OrderNumber"));
			// Only the last two of the four imported orders are checked for status 5.
			Assert.Equal(new object[] { 5, 5 }, Column(aoOrders.Skip(2).ToArray(), "OrderStatus"));
			Assert.All(aoOrders, o => Assert.Equal(true, o["FromBackend"]));

			OrderLine oLines = m_oService.Client(new OrderLine { OrderId = (long)aoOrders[2]["Id"] });
			oLines.GetFirstPage();
			DataRow[] aoLines = oLines.GetDataSet().Tables[0].Rows.Cast<DataRow>().ToArray();
			// Lines of the third imported order (HD-2003).
			Assert.Equal(new object[] { 48.0, 24.0 }, Column(aoLines, "Quantity"));
			Assert.Equal(new object[] { "Tomato Soup 12oz", "Chicken Broth 32oz" }, Column(aoLines, "ProductName"));
			Assert.Equal(new object[] { true, true }, Column(aoLines, "FromBackend"));
		}

		[Fact]
		public void ExplodingALineIntoPalletsHoldingCasesFillsThemFromItsCounts()
		{
			Assert.Null(Proxy.Explode(ORDER, LINE, true, 2));

			PalletDetail oPallets = m_oService.Client(new PalletDetail());
			oPallets.ViewController = ServiceFixture.ViewController(false);
			oPallets.OrderId = ORDER;
			oPallets.OrderLineId = LINE;
			oPallets.GetFirstPage();
			DataRow[] aoPallets = oPallets.GetDataSet().Tables[0].Rows.Cast<DataRow>().ToArray();
			// 61 units at 24 a pallet: 24 + 24 + 13, three pallets, each marked as a parent.
			Assert.Equal(new object[] { 24.0, 24.0, 13.0 }, Column(aoPallets, "Quantity"));
			Assert.Equal(new object[] { true, true, true }, Column(aoPallets, "IsParent"));
			Assert.Equal(new object[] { 5, 5, 5 }, Column(aoPallets, "Status"));

			// The container window of the last pallet lists its cases.
			CaseDetail oCases = m_oService.Client(new CaseDetail());
			oCases.ViewController = ServiceFixture.ViewController(true);
			oCases.OrderId = ORDER;
			oCases.OrderLineId = LINE;
			oCases.ParentId = (long)aoPallets[2]["Id"];
			oCases.GetFirstPage();
			// The last pallet's 13 units at 8 a case split into 8 + 5.
			Assert.Equal(new object[] { 8.0, 5.0 }, Column(oCases.GetDataSet().Tables[0].Rows.Cast<DataRow>().ToArray(), "Quantity"));
		}

		[Fact]
		public void CommissioningALineTagsItsContainersThroughEncode()
		{
			ExplodeAndCommission();

			// The line's first case (its second container) took serial 5, after the pallet's 4.
			DataRow oCase = Containers(0)[1];
			// The expected tag comes from the client's own Encode with the same scheme and serial,
			// so the test matches whatever that encoder produces.
			Encode oEncode = new Encode();
			oEncode.EncodeTag("SGTIN96", 1, "0614141", 1, "054321", "5", 10);
			Assert.Equal(10, oCase["ContainerType"]);
			Assert.Equal(oEncode.HumanReadableTags[0], oCase["HumanReadableTag"]);
			Assert.Equal(oEncode.HexaDecimalTags[0], oCase["EpcHex"]);
			Assert.All(Containers(0), o => Assert.Equal(10, o["Status"]));
			// After commissioning, every container is at status 10, and so are the line and its
			// order.
			Assert.Equal(1, m_oService.Count("RFIDOrderLineTO.LineStatus", 10));
			Assert.Equal(2, m_oService.Count("RFIDOrderHeaderTO.OrderStatus", 10));
		}

		[Fact]
		public void PrintingALineSpoolsALabelForEachContainer()
		{
			ExplodeAndCommission();
			// The first printer and template rows are the ones printed to; the label below names
			// them.
			DataRow oPrinter = m_oService.Client(new Print()).GetPrinters().Tables[0].Rows[0];
			DataRow oTemplate = m_oService.Client(new Print()).GetTemplates().Tables[0].Rows[0];

			Assert.True(Proxy.Print(ORDER, LINE, -1, (string)oPrinter["PrinterName"], (string)oTemplate["Name"]));

			string[] asLabels = Directory.GetFiles(Path.Combine(m_oService.m_sFolder, "spool")).Select(File.ReadAllText).ToArray();
			// Kind 2 gives 3 pallets holding 8 cases, so 11 containers and 11 spooled labels.
			Assert.Equal(11, asLabels.Length);
			DataRow oPallet = Containers(5)[0];
			string sLabel = Assert.Single(asLabels, s => s.Contains("Container: " + oPallet["ContainerId"] + " "));
			Assert.Contains("Printer: Dock printer 1\nTemplate: Pallet label 4x6\nOrder: SO-1003\n", sLabel);
			Assert.Contains("Tag: " + oPallet["HumanReadableTag"] + "\nEPC: " + oPallet["EpcHex"], sLabel);
			// Printing moves every container to status 15.
			Assert.All(Containers(0), o => Assert.Equal(15, o["Status"]));
		}

		[Fact]
		public void ACommissionedPalletsValidationFileListsItsTagsAndItsCases()
		{
			Assert.Null(Proxy.Explode(ORDER, LINE, true, 2));
			long lPallet = (long)Containers(5)[0]["Id"];
			// Right after the explosion the pallet's cases are not yet commissioned; Commission
			// then tags them all.
			Assert.False(Proxy.AllChildrenCommissioned(lPallet));
			Assert.Equal("", Proxy.Commission((int)ORDER, (int)LINE, -1, "SGTIN96"));
			Assert.True(Proxy.AllChildrenCommissioned(lPallet));

			// An empty validationfilepath setting reaches the service as null: its default folder.
			DateTime dBefore = DateTime.Now.AddSeconds(-1);
			// One second of slack allows for file timestamps coarser than DateTime.Now.
			Assert.True(Proxy.GenerateValidationFile(lPallet, false, null));
			string sFile = new DirectoryInfo(RenroRelOperations.DefaultValidationFolder).GetFiles("container-" + lPallet + "-*.txt")
				.Where(o => o.LastWriteTime >= dBefore).OrderBy(o => o.LastWriteTime).Last().FullName;
			try
			{
				string[] asLines = File.ReadAllLines(sFile);
				DataRow[] aoTagged = Containers(0).Where(o => (long)o["Id"] == lPallet || (long)o["ParentId"] == lPallet).ToArray();
				// The pallet plus its 3 cases (24 units at 8 a case) are 4 tagged containers; the
				// file holds two lines besides one for each of them.
				Assert.Equal(4, aoTagged.Length);
				Assert.Equal(aoTagged.Length + 2, asLines.Length);
				Assert.All(aoTagged, o => Assert.Contains(asLines, s => s.EndsWith("\t" + o["HumanReadableTag"] + "\t" + o["EpcHex"])));
			}
			finally
			{
				// Deleted in finally so the file is removed even when an assertion fails.
				File.Delete(sFile);
			}
		}

		[Fact]
		public void SyncBackHandsTheOrderToTheHostAndClosesIt()
		{
			// SyncBack answers a resource key rather than text.
			Assert.Equal("lblOperationSuccess", Proxy.SyncBack(13, -1, ServiceFixture.HOST_DRIVEN_HOST));

			// GetDataBySQL fills a table named "Table", the only one in the DataSet.
			DataRow[] aoHost = Proxy.GetDataBySQL("select OrderNumber, OrderLineNumber, ContainerId, HumanReadableTag from HostSyncBack order by Id")
				.Tables[0].Rows.Cast<DataRow>().ToArray();
			// The first row carries no container or tag; the next three carry the pallet and its
			// two cases.
			Assert.Equal(new object[] { DBNull.Value, "P-2001-1", "C-2001-1", "C-2001-2" }, Column(aoHost, "ContainerId"));
			Assert.Equal(new object[] { DBNull.Value, "006141410000000012", "006141410000000029", "006141410000000036" }, Column(aoHost, "HumanReadableTag"));
			Assert.All(aoHost, o => Assert.Equal("HD-2001", o["OrderNumber"]));
			// Synced orders end at status 20.
			Assert.Equal(20, Proxy.GetData(new ListRequest { m_sSelection = "RFIDOrderHeaderTO.OrderStatus",
				m_sFilterXml = "<c><n>RFIDOrderHeaderTO.Id</n><op>eq</op><v>13</v></c>" }).Tables[0].Rows[0]["OrderStatus"]);
		}

		#region Rules

		// 61 units, 24 a pallet, 8 a case; kinds 3, 6 and 7 leave what fills no pallet (case) loose.
		[Theory]
		[InlineData(1, 3, 0, 0)]	// pallets
		[InlineData(2, 3, 8, 0)]	// pallets holding all their cases
		[InlineData(3, 2, 2, 0)]	// pallets and loose cases
		[InlineData(4, 0, 8, 0)]	// cases
		[InlineData(5, 0, 0, 61)]	// eaches
		[InlineData(6, 0, 7, 5)]	// cases and loose eaches
		[InlineData(7, 2, 1, 5)]	// pallets, cases and eaches
		[InlineData(8, 3, 8, 61)]	// pallets holding cases holding eaches
		public void EachExplosionKindGivesItsContainers(int i_iKind, int i_iPallets, int i_iCases, int i_iEaches)
		{
			// Every explosion kind spreads 61 units over pallets, cases and eaches as the rows
			// above list.
			Assert.Null(Proxy.Explode(ORDER, -1, false, i_iKind));

			Assert.Equal(new[] { i_iPallets, i_iCases, i_iEaches }, new[] { 5, 10, 15 }.Select(i => Containers(i).Length));
			// Whatever the kind, the top-level containers (ParentId -1) always hold all 61 units.
			Assert.Equal(61.0, Containers(0).Where(o => (long)o["ParentId"] == -1).Sum(o => (double)o["Quantity"]));
		}

		[Fact]
		public void ALineWithContainersIsNotExplodedAgain()
		{
			// SoapHost writes the exception's message into the fault's detail, which the proxy
			// raises as a SoapException.
			SoapException oFault = Assert.Throws<SoapException>(() => Proxy.Explode(1, 1, true, 2));
			Assert.Contains("Line 1 of order SO-1001", oFault.Detail.InnerText);
			Assert.Equal(6, m_oService.Count("ContainerDetailTO.OrderLineId", 1));
		}

		[Fact]
		public void CommissioningAContainerPastStatus5AnswersAKeyAndKeepsItsTag()
		{
			// HD-2001's printed pallet P-2001-1 (Id 7).
			Assert.Equal("lblChkStatus", Proxy.Commission(13, 4, 7, "SGTIN96"));
			// The refused container still holds its tag; only it carries this value.
			Assert.Equal(1, m_oService.Count("ContainerDetailTO.HumanReadableTag", "006141410000000012"));
		}

		[Fact]
		public void PrintingToAnUnknownPrinterAnswersFalse()
		{
			Assert.False(Proxy.Print(13, -1, -1, "Back office printer", "Pallet label 4x6"));
			// An unknown printer is refused before anything is spooled, so the spool folder is
			// never created.
			Assert.False(Directory.Exists(Path.Combine(m_oService.m_sFolder, "spool")));
		}

		#endregion
	}
}
