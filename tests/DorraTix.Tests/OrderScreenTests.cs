/*
 * Drives the main window as a user would. The constructor shows a DorraTix window against a
 * ServiceFixture on the configured port and keeps its orders grid, and Dispose disposes the window
 * before the fixture. Buttons are pressed with PerformClick. Private handlers (row-header
 * mouse-up, double-click) are called through ServiceFixture.Call with a RowHeader hit, and private
 * fields such as m_oOrder and m_oDataController are read by reflection. Grids are read through
 * their bound DataView, so the asserts see the rows shown and in their shown order. The Zoom tests
 * drive the company and product pickers with objects from Client.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The order screen driven as a user reaches it, on paths that end in data:
	/// the main window on the port the program's renrorel setting names (page size 5).
	/// </summary>
	public class OrderScreenTests : IDisposable
	{
		#region Members and helpers

		private readonly ServiceFixture m_oService = new ServiceFixture(new Uri(ConfigurationSettings.AppSettings["renrorel"]).Port);
		private readonly DorraTix m_oWindow = new DorraTix();
		private readonly DataGrid m_dgOrders;

		public OrderScreenTests()
		{
			// Showing the window loads the first page of orders, which each test starts from.
			m_oWindow.Show();
			m_dgOrders = Grid(m_oWindow, "dgOrders");
		}

		public void Dispose()
		{
			m_oWindow.Dispose();
			m_oService.Dispose();
		}

		private static DataGrid Grid(Control i_oForm, string i_sName)
		{
			return (DataGrid)i_oForm.Controls.Find(i_sName, true)[0];
		}

		private static void Click(Control i_oForm, string i_sButton)
		{
			((Button)i_oForm.Controls.Find(i_sButton, true)[0]).PerformClick();
		}

		private static object Field(object i_oObject, string i_sName)
		{
			// Reads a private instance field by name; a wrong name makes GetField return null and
			// GetValue throw NullReferenceException.
			return i_oObject.GetType().GetField(i_sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(i_oObject);
		}

		private static string[] Column(DataGrid i_dgGrid, string i_sField)
		{
			return ((DataView)i_dgGrid.DataSource).Cast<DataRowView>().Select(o => o[i_sField].ToString()).ToArray();
		}

		private static string[] Orders(int i_iFrom, int i_iTo)
		{
			return Enumerable.Range(i_iFrom, i_iTo - i_iFrom + 1).Select(i => "SO-" + i).ToArray();
		}

		/// <summary>Opens the order on a row of the page as its row header does.</summary>
		private OrderDetail Open(int i_iRow)
		{
			// The current row and the selection are set as a click would leave them before the
			// header mouse-up is raised; the detail window that opens is then read from
			// m_oOrderDetail.
			m_dgOrders.CurrentRowIndex = i_iRow;
			m_dgOrders.Select(i_iRow);
			ServiceFixture.Call(m_oWindow, "dgOrders_MouseUp", m_dgOrders, ServiceFixture.RowHeader(m_dgOrders, i_iRow));
			return (OrderDetail)Field(m_oWindow, "m_oOrderDetail");
		}

		#endregion

		[Fact]
		public void ThePageButtonsPageTheOrdersAndTheGridStillTakesARow()
		{
			// With five orders to a page over SO-1001 to SO-1012: Next shows 1006 to 1010, and
			// Last shows the two remaining, 1011 and 1012. Prev steps back to 1006 to 1010, and
			// First returns to 1001 to 1005.
			Click(m_oWindow, "btnOrderNext");
			Assert.Equal(Orders(1006, 1010), Column(m_dgOrders, "OrderNumber"));
			Click(m_oWindow, "btnOrderLast");
			Assert.Equal(Orders(1011, 1012), Column(m_dgOrders, "OrderNumber"));
			Click(m_oWindow, "btnOrderPrev");
			Assert.Equal(Orders(1006, 1010), Column(m_dgOrders, "OrderNumber"));
			Click(m_oWindow, "btnOrderFrst");
			Assert.Equal(Orders(1001, 1005), Column(m_dgOrders, "OrderNumber"));
			// Mono's grid took no current row any more once Last or Prev had refilled its table.
			m_dgOrders.CurrentRowIndex = 2;
			Assert.Equal(2, m_dgOrders.CurrentRowIndex);
		}

		[Theory]
		[InlineData("SO-1008", 1008)]
		[InlineData("SO-1008&", 1009)]	// an ampersand travels escaped in the filter
		public void FindShowsTheOrdersFromTheTypedNumberOn(string i_sTyped, int i_iFirst)
		{
			// Find lists from the typed number on. SO-1008& sorts after SO-1008 as text but before
			// SO-1009, since '8' comes before '9', so the list starts at 1009.
			m_oWindow.Controls.Find("txtFindOrdr", true)[0].Text = i_sTyped;
			using (ServiceFixture.Answer(DialogResult.OK))
				Click(m_oWindow, "btnFindOrdr");
			Assert.Equal(Orders(i_iFirst, 1012), Column(m_dgOrders, "OrderNumber"));
		}

		[Fact]
		public void ARowHeaderOpensTheOrderWithItsLines()
		{
			OrderDetail oDetail = Open(0);
			Assert.Equal("Order : SO-1001", oDetail.Text);
			// The pallet grid holds only pallet 1, not the pallet without a line.
			Assert.Equal(new[] { "1", "2" }, Column(Grid(oDetail, "dgOrderLine"), "OrderLineNumber"));
			Assert.Equal(new[] { "1" }, Column(Grid(oDetail, "dgPallet"), "Id"));
		}

		[Fact]
		public void ANewOrderIsSavedAndAnEditUndone()
		{
			Order oOrder = (Order)Field(m_oWindow, "m_oOrder");
			// A toolbar click must leave the focus in the grid the dispatcher acts on.
			Assert.False(((ToolBar)Field(m_oWindow, "toolBar1")).CanSelect);
			// New is called with the orders grid as sender, the grid it must act on.
			m_oWindow.New(m_dgOrders, null);
			// New goes to the last page and onto its new-row slot, where the grid adds the row.
			Assert.Equal(Orders(1011, 1012).Concat(new[] { "" }), Column(m_dgOrders, "OrderNumber"));
			// Index 2 is the new-row slot after the last page's two orders.
			DataRowView oNew = ((DataView)m_dgOrders.DataSource)[2];
			oNew["OrderNumber"] = "SO1013";
			oNew.EndEdit();
			m_oWindow.Save(m_dgOrders, oOrder);
			Assert.Equal(1, m_oService.Count("RFIDOrderHeaderTO.OrderNumber", "SO1013"));
			// After Save the new order is the grid's first row, so the page is reloaded to start
			// at it.
			Assert.Equal("SO1013", Column(m_dgOrders, "OrderNumber")[0]);

			((DataView)m_dgOrders.DataSource)[0]["CommissionEaches"] = true;
			// Undo must drop the CommissionEaches edit, leaving no changes in the DataSet and
			// False shown again.
			m_oWindow.Undo(m_dgOrders, oOrder);
			Assert.False(oOrder.GetDataSet().HasChanges());
			Assert.Equal("False", Column(m_dgOrders, "CommissionEaches")[0]);
		}

		[Fact]
		public void RefreshShowsWhatChangedElsewhere()
		{
			DataSet oDs = m_oService.m_oProxy.GetData(new ListRequest { m_sSelection = "RFIDOrderHeaderTO.*", m_sFilterXml = "<c><n>RFIDOrderHeaderTO.Id</n><op>eq</op><v>3</v></c>" });
			oDs.Tables[0].Rows[0]["OrderStatus"] = 10;
			// Order 3 is changed straight through the proxy; the select with where 0=1 names the
			// table and matches no rows.
			m_oService.m_oProxy.Save(oDs, "select * from RFIDOrderHeader where 0=1");
			m_oWindow.RefreshCurrentView();
			// RefreshCurrentView must reload the first page, whose third row then shows status 10.
			Assert.Equal("10", Column(m_dgOrders, "OrderStatus")[2]);
		}

		[Fact]
		public void TheCasesTabFilteredByTheWholeOrderShowsEveryCase()
		{
			OrderDetail oDetail = Open(0);
			((TabControl)oDetail.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
			((ComboBox)oDetail.Controls.Find("cmbLevel", true)[0]).SelectedIndex = 1;
			// Tab 1 is the cases tab and level 1 is the whole order, so Apply lists every case of
			// SO-1001.
			Click(oDetail, "btnApply");
			Assert.Equal(new[] { "2", "3", "4" }, Column(Grid(oDetail, "dgCase"), "Id"));
		}

		[Fact]
		public void ThePalletGridBackAtLineLevelHasItsNewRowLine()
		{
			OrderDetail oDetail = Open(0);
			Grid(oDetail, "dgOrderLine").Select(0);
			ComboBox cmbLevel = (ComboBox)oDetail.Controls.Find("cmbLevel", true)[0];
			// The whole order (read-only), then the chosen line again.
			cmbLevel.SelectedIndex = 1;
			Click(oDetail, "btnApply");
			cmbLevel.SelectedIndex = 3;
			Click(oDetail, "btnApply");
			// A click on the new-row line below pallet 1: Mono's grid, bound while read-only, had none.
			DataGrid dgPallet = Grid(oDetail, "dgPallet");
			dgPallet.Select();
			dgPallet.CurrentCell = new DataGridCell(1, 3);
			// Row 1 is the new-row line beneath pallet 1; a current row of 1 shows the grid kept
			// that line after the read-only whole-order view.
			Assert.Equal(1, dgPallet.CurrentRowIndex);
		}

		[Fact]
		public void AFullLastPageOfLinesStillOpensForNewLinesAfterAReloadThatFailed()
		{
			// SO-1001's two lines and three more fill a page of five.
			DataSet oDs = m_oService.m_oProxy.GetData(new ListRequest { m_sSelection = "RFIDOrderLineTO.*", m_sFilterXml = "<c><n>RFIDOrderLineTO.Id</n><op>eq</op><v>0</v></c>" });
			for (int i = 3; i <= 5; i++)
			{
				DataRow oRow = oDs.Tables[0].NewRow();
				oRow["OrderId"] = 1;
				oRow["OrderLineNumber"] = i;
				oRow["CompanyId"] = oRow["ProductId"] = 1;
				oRow["Quantity"] = oRow["PalletCount"] = oRow["CaseCount"] = oRow["PackSize"] = 12;
				oDs.Tables[0].Rows.Add(oRow);
			}
			m_oService.m_oProxy.Save(oDs, "select * from RFIDOrderLine where 0=1");
			OrderDetail oDetail = Open(0);
			Click(oDetail, "btnOrdrLnLast");
			DataGrid dgLines = Grid(oDetail, "dgOrderLine");

			// The new-row slot below the full page reloads the last page, first with the service gone.
			RenroRel oProxy = (RenroRel)Field(m_oWindow, "m_oDataController");
			string sUrl = oProxy.Url;
			oProxy.Url = "http://127.0.0.1:1/JalneRioService/RenroRel.asmx";
			using (ServiceFixture.Answer(DialogResult.OK))
				dgLines.CurrentCell = new DataGridCell(5, 0);
			oProxy.Url = sUrl;
			dgLines.CurrentCell = new DataGridCell(0, 0);
			// With the Url restored, moving away and back to row 5 reloads and must open an empty
			// page for new lines.
			dgLines.CurrentCell = new DataGridCell(5, 0);
			Assert.Equal(0, ((DataView)dgLines.DataSource).Table.Rows.Count);
		}

		[Fact]
		public void AClickOnASavedLinesNumberChangesNothing()
		{
			DataGrid dgLines = Grid(Open(0), "dgOrderLine");
			DataGridTextBoxColumn oNumber = (DataGridTextBoxColumn)dgLines.TableStyles[0].GridColumnStyles["OrderLineNumber"];
			dgLines.Select();
			dgLines.CurrentCell = new DataGridCell(0, 0);
			// The column's text box still holds the 3 last typed into it; File > Save ends the edit.
			oNumber.TextBox.Text = "3";
			((DataGridTextBox)oNumber.TextBox).IsInEditOrNavigateMode = false;
			dgLines.EndEdit(oNumber, 0, false);
			Assert.Equal("1", Column(dgLines, "OrderLineNumber")[0]);
		}

		[Fact]
		public void TheCompanyPickerPagesAndFindsNamesWithAnAmpersand()
		{
			DataSet oDs = m_oService.m_oProxy.GetData(new ListRequest { m_sSelection = "CompanyTO.*", m_sFilterXml = "<c><n>CompanyTO.Id</n><op>eq</op><v>0</v></c>" });
			for (int i = 10; i < 30; i++)
				oDs.Tables[0].Rows.Add(null, "A&B Foods " + i);
			m_oService.m_oProxy.Save(oDs, "select * from Company where 0=1");

			using (Zoom oZoom = new Zoom { ZoomObject = m_oService.Client(new Company()) })
			using (ServiceFixture.Answer(DialogResult.OK))
			{
				oZoom.Show();
				DataGrid dgCompanies = Grid(oZoom, "dataGrid1");
				// The 22 companies sort by name, with the twenty A&B names ahead of the other two.
				// The first page of 20 therefore ends at A&B Foods 29, and Next shows the
				// remaining two.
				Assert.Equal("A&B Foods 29", Column(dgCompanies, "CompanyName")[19]);
				Click(oZoom, "btnZoomNext");
				Assert.Equal(new[] { "Dorra Foods", "Vio Beverages" }, Column(dgCompanies, "CompanyName"));
				oZoom.Controls.Find("txtFind", true)[0].Text = "A&B Foods 25";
				Click(oZoom, "btnFind");
				// A name holding & must still match once it is put in the filter.
				Assert.Equal("A&B Foods 25", Column(dgCompanies, "CompanyName")[0]);
			}
		}

		[Fact]
		public void APickAfterAColumnHeaderSortsTheGridTakesTheRowShown()
		{
			Product oProduct = m_oService.Client(new Product());
			oProduct.CompanyId = 1;
			using (Zoom oZoom = new Zoom { ZoomObject = oProduct })
			{
				oZoom.Show();
				DataGrid dgProducts = Grid(oZoom, "dataGrid1");
				Assert.Equal(new[] { "Chicken Broth 32oz", "Tomato Soup 12oz" }, Column(dgProducts, "ProductName"));
				// A click on the Id header sorts the grid's view.
				((DataView)dgProducts.DataSource).Sort = "Id";
				dgProducts.CurrentRowIndex = 0;
				ServiceFixture.Call(oZoom, "dataGrid1_MouseUp", dgProducts, ServiceFixture.RowHeader(dgProducts, 0));
				ServiceFixture.Call(oZoom, "dataGrid1_DoubleClick", dgProducts, EventArgs.Empty);
				Assert.Equal("Tomato Soup 12oz", oProduct.ProductName);
				Assert.Equal(1, oProduct.ProductId);
			}
		}

		[Fact]
		public void TheProductPickerPagesAndPicksByARowHeader()
		{
			DataSet oDs = m_oService.m_oProxy.GetData(new ListRequest { m_sSelection = "ProductTO.*", m_sFilterXml = "<c><n>ProductTO.Id</n><op>eq</op><v>0</v></c>" });
			for (int i = 10; i < 35; i++)
				oDs.Tables[0].Rows.Add(null, 1, "Item " + i, "IT-" + i);
			// Twenty-five items join company 1's two products, giving 27 sorted by name: Chicken
			// Broth, Item 10 to Item 34, then Tomato Soup.
			m_oService.m_oProxy.Save(oDs, "select * from Product where 0=1");

			Product oProduct = m_oService.Client(new Product());
			oProduct.CompanyId = 1;
			using (Zoom oZoom = new Zoom { ZoomObject = oProduct })
			{
				oZoom.Show();
				DataGrid dgProducts = Grid(oZoom, "dataGrid1");
				// Each page holds 20 products.
				Assert.Equal(20, Column(dgProducts, "Id").Length);
				string sLastOfFirst = Column(dgProducts, "ProductName")[19];
				Click(oZoom, "btnZoomNext");
				// The second page must not repeat the first page's last row.
				Assert.NotEqual(sLastOfFirst, Column(dgProducts, "ProductName")[0]);
				Click(oZoom, "btnZoomFrst");
				Click(oZoom, "btnZoomLast");
				// The last page holds the 7 products left after 20, so Skip(4) leaves its final
				// three, and row 6 is Tomato Soup 12oz with Id 1.
				Assert.Equal(new[] { "Item 33", "Item 34", "Tomato Soup 12oz" }, Column(dgProducts, "ProductName").Skip(4).ToArray());
				dgProducts.CurrentRowIndex = 6;
				ServiceFixture.Call(oZoom, "dataGrid1_MouseUp", dgProducts, ServiceFixture.RowHeader(dgProducts, 6));
				ServiceFixture.Call(oZoom, "dataGrid1_DoubleClick", dgProducts, EventArgs.Empty);
				Assert.Equal("Tomato Soup 12oz", oProduct.ProductName);
				Assert.Equal(1, oProduct.ProductId);
			}
		}
	}
}
