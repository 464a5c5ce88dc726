/*
 * Drives the client's business objects (OrderLine, the three container details, Order) straight
 * against a ServiceFixture, without opening their screens. xUnit builds a new instance of the
 * class for each test and calls Dispose after it, so each test gets its own fixture. Each test
 * wires an object through Client and sets the keys a screen would set (OrderId, OrderLineId,
 * ParentId, pack size). It then pages the object, and either reads rows back through Column or
 * edits its DataSet and calls Validate and Save. Stored results are checked past the object,
 * through the fixture's proxy or its Count helper.
 */
using System;
using System.Data;
using System.Linq;
using DorraTix.DorraTixWebService;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The jobs over the service stand-in, through the client's own business classes joined as the
	/// program joins them (Form1_Load, OrderDetail, the container window).
	/// </summary>
	public class ClientJobTests : IDisposable
	{
		#region Members and helpers

		private readonly ServiceFixture m_oService = new ServiceFixture();

		public void Dispose()
		{
			m_oService.Dispose();
		}

		/// <summary>
		/// Reads one field of every row in the object's first table as text, in row order; a DBNull
		/// becomes an empty string through ToString.
		/// </summary>
		private static string[] Column(BaseType i_oObject, string i_sField)
		{
			return i_oObject.GetDataSet().Tables[0].Rows.Cast<DataRow>().Select(o => o[i_sField].ToString()).ToArray();
		}

		private static string[] Orders(int i_iFrom, int i_iTo)
		{
			// Order numbers from i_iFrom to i_iTo inclusive: the count is to minus from plus one,
			// so Orders(1002, 1006) gives five names, SO-1002 through SO-1006.
			return Enumerable.Range(i_iFrom, i_iTo - i_iFrom + 1).Select(i => "SO-" + i).ToArray();
		}

		#endregion

		[Fact]
		public void AnOpenedOrderListsItsLinesAndTheirContainers()
		{
			OrderLine oLines = m_oService.Client(new OrderLine { OrderId = 1 });
			oLines.GetFirstPage();
			Assert.Equal(new[] { "Tomato Soup 12oz", "Chicken Broth 32oz" }, Column(oLines, "ProductName"));
			Assert.Equal(new[] { "Dorra Foods", "Dorra Foods" }, Column(oLines, "CompanyName"));

			// The one window is handed to all three detail objects in the loop below.
			DorraTix oWindow = ServiceFixture.ViewController(false);
			BaseType[] aoDetails = { new PalletDetail(), new CaseDetail(), new EachDetail() };
			foreach (BaseType oDetail in aoDetails)
			{
				// ViewController is set on what Client returns, while the keys and the paging go
				// through oDetail itself, so the two must be the same object.
				m_oService.Client(oDetail).ViewController = oWindow;
				oDetail.OrderId = 1;
				oDetail.OrderLineId = 1;
				oDetail.GetFirstPage();
			}
			// The same order line yields different containers at each level, so each object must
			// filter to its own level.
			Assert.Equal(new[] { "P-1001-1" }, Column(aoDetails[0], "ContainerId"));
			Assert.Equal(new[] { "C-1001-3" }, Column(aoDetails[1], "ContainerId"));
			Assert.Equal(new[] { "E-1001-1", "E-1001-2" }, Column(aoDetails[2], "ContainerId"));
		}

		[Fact]
		public void ANewOrderIsSavedForTheHost()
		{
			Order oOrder = m_oService.Client(new Order());
			oOrder.GetFirstPage();
			DataTable oTable = oOrder.GetDataSet().Tables[0];
			DataRow oRow = oTable.NewRow();
			oRow["OrderNumber"] = "SO-1013";
			oTable.Rows.Add(oRow);
			// Only OrderNumber is filled in, yet Validate must pass; the Id, status, host and RFID
			// flag asserted below are filled in on the way through Save.
			Assert.True(oOrder.Validate());
			oOrder.Save();

			// GetLastPageAfterSave finds the new order by its number.
			oOrder.FindField = "RFIDOrderHeaderTO.OrderNumber";
			// Row 0 is read as the saved order, so this page must start at the number FindField
			// points to.
			oOrder.GetFirstPage();
			DataRow oSaved = oOrder.GetDataSet().Tables[0].Rows[0];
			Assert.Equal("SO-1013", oSaved["OrderNumber"]);
			// The test pins 15 as the Id the service gives the new order.
			Assert.Equal(15L, oSaved["Id"]);
			Assert.Equal(5, oSaved["OrderStatus"]);
			Assert.Equal(ServiceFixture.STAND_ALONE_HOST, oSaved["BackendInstanceId"]);
			Assert.Equal(true, oSaved["RFIDOrder"]);
		}

		[Theory]
		[InlineData(1, 1)]	// a case of the pallet's own line: UpdateContainerQuantity
		[InlineData(2, -1)]	// a case of another line: UpdateContainer takes the pallet off its line
		public void ACaseSavedUnderAPalletRollsItsQuantityUp(long i_lCaseLine, long i_lPalletLine)
		{
			CaseDetail oCases = m_oService.Client(new CaseDetail());
			oCases.ViewController = ServiceFixture.ViewController(true);
			oCases.OrderId = 1;
			oCases.OrderLineId = i_lCaseLine;
			oCases.ParentId = 1;
			// A Quantity of 12 against a pack size of 12 is one whole pack, so the whole-pack
			// question that the pallet test below answers No to does not come up here.
			oCases.m_iPackSize = 12;
			oCases.GetFirstPage();
			Assert.Equal(new[] { "C-1001-1", "C-1001-2" }, Column(oCases, "ContainerId"));

			DataTable oTable = oCases.GetDataSet().Tables[0];
			DataRow oRow = oTable.NewRow();
			oRow["ContainerId"] = "C-1001-4";
			oRow["Quantity"] = 12;
			oTable.Rows.Add(oRow);
			Assert.True(oCases.Validate());
			oCases.Save();

			// Pallet Id 1 is read straight from the proxy with a single Id eq 1 condition, not
			// through oCases, so the asserts see what was stored.
			DataRow oPallet = m_oService.m_oProxy.GetData(new ListRequest
			{
				m_sSelection = "ContainerDetailTO.Quantity,ContainerDetailTO.OrderLineId",
				m_sFilterXml = "<c><n>ContainerDetailTO.Id</n><op>eq</op><v>1</v></c>"
			}).Tables[0].Rows[0];
			Assert.Equal(36.0, oPallet["Quantity"]);
			Assert.Equal(i_lPalletLine, oPallet["OrderLineId"]);
		}

		[Theory]
		[InlineData(7, System.Windows.Forms.DialogResult.No)]	// not whole packs of 12, and the user answers No
		[InlineData(-12, System.Windows.Forms.DialogResult.OK)]	// a negative quantity
		public void ARefusedPalletSaveUndoneIsNotStoredByTheNextSave(double i_dQuantity, System.Windows.Forms.DialogResult i_eAnswer)
		{
			PalletDetail oPallets = m_oService.Client(new PalletDetail());
			oPallets.ViewController = ServiceFixture.ViewController(false);
			oPallets.OrderId = 1;
			oPallets.OrderLineId = 1;
			oPallets.m_iPackSize = 12;
			oPallets.GetFirstPage();
			DataTable oTable = oPallets.GetDataSet().Tables[0];
			DataRow oRow = oTable.NewRow();
			oRow["Quantity"] = i_dQuantity;
			oTable.Rows.Add(oRow);
			// Validate may ask the user; Answer supplies the reply for the span of this using.
			using (ServiceFixture.Answer(i_eAnswer))
				Assert.False(oPallets.Validate());

			// File > Undo, then the save that switching to the Cases tab makes.
			oPallets.GetDataSet().RejectChanges();
			// RejectChanges removes an added row outright, which is DataTable behaviour, so this
			// Save has nothing of that row to send. A Count of 0 shows that no container with this
			// quantity was stored.
			oPallets.Save();
			Assert.Equal(0, m_oService.Count("ContainerDetailTO.Quantity", i_dQuantity));
		}

		[Fact]
		public void TheDuplicateOrderNumberCheckFindsTheHostsOwnNumbers()
		{
			// Order.CheckDuplicateOrderNum's query for two new order numbers.
			DataSet oDs = m_oService.m_oProxy.GetDataBySQL(
				"Select OrderNumber from RFIDOrderHeader where OrderNumber in(?,?) and backendinstanceid = " + ServiceFixture.STAND_ALONE_HOST,
				"RFIDOrderHeaderTO.OrderNumber,RFIDOrderHeaderTO.OrderNumber", "so-1003,HD-2001");
			// The lookup ignores case: so-1003 finds the stored SO-1003 and returns it in the
			// stored spelling, while HD-2001 returns no row for this host. The second argument
			// names a field for each ? in order; the third gives the values as one comma-separated
			// string.
			Assert.Equal(new object[] { "SO-1003" }, oDs.Tables[0].Rows.Cast<DataRow>().Select(o => o["OrderNumber"]).ToArray());
		}

		[Fact]
		public void DeletingAnOrderTakesItsLinesAndContainers()
		{
			Order oOrder = m_oService.Client(new Order());
			oOrder.GetFirstPage();
			oOrder.GetDataSet().Tables[0].Select("Id = 1")[0].Delete();

			// As menuDelOrder_Click sends it, then shows the page from the deleted order on.
			string[] asQueries = { "Delete From ContainerDetail where (ContainerDetail.OrderId = ",
				"Delete From RFIDOrderLine where (RFIDOrderLine.OrderId = ", "Select * from RFIDOrderHeader where 0=1" };
			// GetChanges carries only the deleted header row, and Id 1 goes with it. The two
			// delete texts stop after '= ', open for that Id, and the closing select matches no
			// rows.
			oOrder.DataController.DeleteChildRowsAndUpdate(oOrder.GetDataSet().GetChanges(), new long[] { 1 }, asQueries);
			// Accepting the changes drops the deleted row locally, so the DataSet agrees with what
			// the service now holds before the page is reloaded.
			oOrder.GetDataSet().AcceptChanges();
			oOrder.Action = "Delete";
			oOrder.IsLastPage = false;
			oOrder.GetNextPage();

			// The page after the deletion starts at SO-1002 and holds five orders. Order 13 keeps
			// its three containers, which shows the delete reached only order 1.
			Assert.Equal(Orders(1002, 1006), Column(oOrder, "OrderNumber"));
			Assert.Equal(0, m_oService.Count("RFIDOrderLineTO.OrderId", 1));
			Assert.Equal(0, m_oService.Count("ContainerDetailTO.OrderId", 1));
			Assert.Equal(3, m_oService.Count("ContainerDetailTO.OrderId", 13));
		}
	}
}
