using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The actions as the windows run them: the Explode and Printers dialogs, Print from the main
	/// window's menu, and the container window.
	/// </summary>
	public class ActionWindowTests
	{
		// SO-1003 (the third order of host 1's first page) and its line 1: 61 units, 24 a pallet, 8 a case.
		private const long ORDER = 3, LINE = 6;

		/// <summary>
		/// The port comes from the same setting the program reads, so windows that make their own
		/// proxy reach this fixture.
		/// </summary>
		private static ServiceFixture ProgramsService()
		{
			return new ServiceFixture(new Uri(ConfigurationSettings.AppSettings["renrorel"]).Port);
		}

		private static T Find<T>(Control i_oParent, string i_sName) where T : Control
		{
			// Searches all nested controls and takes the first match; an absent name throws.
			return (T)i_oParent.Controls.Find(i_sName, true)[0];
		}

		private static object[] Column(DataGrid i_oGrid, string i_sField)
		{
			// Reads through the grid's DataView, so values come in the view's order.
			return ((DataView)i_oGrid.DataSource).Cast<DataRowView>().Select(o => o[i_sField]).ToArray();
		}

		[Fact]
		public void TheExplodeDialogSendsTheKindChosenAndClosesOnSuccess()
		{
			using (ServiceFixture oService = new ServiceFixture())
			using (ExplodeOptions oDialog = new ExplodeOptions { OrderId = ORDER, OrderLineId = LINE, DataController = oService.m_oProxy })
			{
				oDialog.Show();
				// The line option is checked when the dialog opens.
				Assert.True(Find<RadioButton>(oDialog, "optLine").Checked);
				// "Pallet and Cases": full pallets, the rest in loose cases.
				Find<RadioButton>(oDialog, "optPltandCss").Checked = true;
				Find<Button>(oDialog, "btnExplode").PerformClick();

				Assert.True(oDialog.Success);
				Assert.True(oDialog.IsDisposed);
				DataTable oContainers = oService.m_oProxy.GetData(new DorraTixWebService.ListRequest
				{
					m_sSelection = "ContainerDetailTO.*",
					m_sFilterXml = "<c><n>ContainerDetailTO.OrderLineId</n><op>eq</op><v>" + LINE + "</v></c>",
					m_sOrderBy = "ContainerDetailTO.Id asc"
				}).Tables[0];
				// Pallet and Cases on 61 units: 2 full pallets (48), and the other 13 in cases of
				// 8 and 5, all loose (ParentId -1).
				Assert.Equal(new object[] { 5, 5, 10, 10 }, oContainers.Rows.Cast<DataRow>().Select(o => o["ContainerType"]).ToArray());
				Assert.Equal(new object[] { 24.0, 24.0, 8.0, 5.0 }, oContainers.Rows.Cast<DataRow>().Select(o => o["Quantity"]).ToArray());
				Assert.All(oContainers.Rows.Cast<DataRow>(), o => Assert.Equal(-1L, o["ParentId"]));
			}
		}

		[Fact]
		public void ThePrintersDialogListsThePrintersAndTemplates()
		{
			using (ServiceFixture oService = new ServiceFixture())
			using (Printers oDialog = new Printers { DataController = oService.m_oProxy, OrderId = ORDER })
			{
				oDialog.Show();
				// Each list opens with a "Select" entry before the service's rows.
				Assert.Equal(new object[] { "Select", "Dock printer 1", "Dock printer 2" }, Find<ComboBox>(oDialog, "cmbPrinterName").Items.Cast<object>().ToArray());
				Assert.Equal(new object[] { "Select", "Pallet label 4x6", "Case label 4x2" }, Find<ComboBox>(oDialog, "cmbTemplate").Items.Cast<object>().ToArray());
			}
		}

		/// <summary>
		/// An order whose containers are all commissioned goes on to the Printers dialog (which a
		/// timer closes, as the user would); the toolbar, as .NET's, leaves the focus on the grid.
		/// </summary>
		[Fact]
		public void PrintingACommissionedOrderFromTheMenuOpensThePrintersDialog()
		{
			using (ServiceFixture oService = ProgramsService())
			using (DorraTix oWindow = new DorraTix())
			using (Timer oCloser = new Timer { Interval = 200 })
			{
				// Explode and commission first, since only a fully commissioned order goes on to
				// the Printers dialog.
				Assert.Null(oService.m_oProxy.Explode(ORDER, LINE, true, 2));
				Assert.Equal("", oService.m_oProxy.Commission((int)ORDER, (int)LINE, -1, "SGTIN96"));
				oWindow.Show();
				Assert.False(Find<ToolBar>(oWindow, "toolBar1").CanSelect);
				DataGrid dgOrders = Find<DataGrid>(oWindow, "dgOrders");
				oWindow.RefreshCurrentView();
				// Row 2 of the first page is SO-1003, the order explored above.
				Assert.Equal("SO-1003", Column(dgOrders, "OrderNumber")[2]);
				dgOrders.Focus();
				dgOrders.CurrentRowIndex = 2;
				dgOrders.Select(2);

				string sDialog = null;
				oCloser.Tick += delegate
				{
					Form oModal = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal);
					if (oModal != null)
					{
						sDialog = oModal.GetType().Name;
						oModal.Close();
					}
				};
				oCloser.Start();
				// Opens the menu's print action, which shows its dialog modally; the timer records
				// and closes it.
				oWindow.Menu.MenuItems[1].MenuItems[3].PerformClick();
				// sDialog stays null if no modal form ever appeared.
				Assert.Equal("Printers", sDialog);
			}
		}

		/// <summary>
		/// The container window as OrderDetail's double-click on one of SO-1001's line 1 containers
		/// sets it up: the pallet P-1001-1 (Id 1) or the loose case C-1001-3 (Id 4).
		/// </summary>
		private static DorraTix ContainerWindow(bool i_bPalletLevel, long i_lId)
		{
			DorraTix oWindow = new DorraTix();
			oWindow.HideOrderGrid();
			oWindow.ContainerDetailView = true;
			oWindow.PalletLevel = i_bPalletLevel;
			if (i_bPalletLevel)
				oWindow.PalletId = i_lId;
			else
				oWindow.CaseId = i_lId;
			oWindow.ParentId = i_lId;
			oWindow.OrderId = oWindow.OrderlineId = 1;
			oWindow.PackSize = 12;
			oWindow.OrderStatus = 5;
			oWindow.RFIDOrder = true;
			oWindow.Show();
			return oWindow;
		}

		[Fact]
		public void TheContainerWindowShowsAPalletAndItsCases()
		{
			using (ProgramsService())
			using (DorraTix oWindow = ContainerWindow(true, 1))
			{
				Assert.Same(oWindow.ContainerDetailObject, Find<Form>(oWindow, "ContainerDetails"));
				// Pallet 1 holds cases 2 and 3 and no eaches.
				Assert.Equal(new object[] { 1L }, Column(Find<DataGrid>(oWindow, "dgHdr"), "Id"));
				Assert.Equal(new object[] { 2L, 3L }, Column(Find<DataGrid>(oWindow, "dgCase"), "Id"));
				Assert.Empty(Column(Find<DataGrid>(oWindow, "dgEach"), "Id"));
			}
		}

		[Fact]
		public void TheCaseWindowsEachGridKeepsItsSizeOverARefresh()
		{
			using (ProgramsService())
			using (DorraTix oWindow = ContainerWindow(false, 4))
			{
				DataGrid dgEach = Find<DataGrid>(oWindow, "dgEach");
				// The each grid's height is taken before the refresh and compared after it.
				int iHeight = dgEach.Height;
				oWindow.RefreshCurrentView();
				Assert.Equal(iHeight, dgEach.Height);
			}
		}

		[Fact]
		public void AnEachMovedToAnotherPalletLeavesTheGrid()
		{
			using (ServiceFixture oService = ProgramsService())
			{
				// Filtering on Id 0 returns no rows but the table's columns, as a template for the
				// new row.
				DataSet oDs = oService.m_oProxy.GetData(new DorraTixWebService.ListRequest { m_sSelection = "ContainerDetailTO.*", m_sFilterXml = "<c><n>ContainerDetailTO.Id</n><op>eq</op><v>0</v></c>" });
				DataRow oEach = oDs.Tables[0].NewRow();
				oEach["ContainerId"] = "E-1001-3";
				oEach["OrderId"] = oEach["OrderLineId"] = oEach["ParentId"] = 1;
				oEach["ContainerType"] = 15;
				oEach["Quantity"] = 12;
				oDs.Tables[0].Rows.Add(oEach);
				// The row is in the Added state, so Save inserts its non-null columns and leaves
				// Id for the database to assign.
				oService.m_oProxy.Save(oDs, "select * from ContainerDetail where 0=1");

				using (DorraTix oWindow = ContainerWindow(true, 1))
				using (Timer oPicker = new Timer { Interval = 200 })
				{
					DataGrid dgEach = Find<DataGrid>(oWindow, "dgEach");
					// The inserted each got Id 11 and shows under pallet 1.
					Assert.Equal(new object[] { 11L }, Column(dgEach, "Id"));
					// The Pallets picker, as the user picks SO-1001's other pallet P-1001-2 (Id 10) by its row header.
					oPicker.Tick += delegate
					{
						Zoom oZoom = Application.OpenForms.OfType<Zoom>().FirstOrDefault(o => o.Modal);
						if (oZoom == null)
							return;
						DataGrid dgPallets = Find<DataGrid>(oZoom, "dataGrid1");
						// The handlers are called by name, as the grid's mouse events would call
						// them.
						dgPallets.CurrentRowIndex = Array.IndexOf(Column(dgPallets, "Id"), 10L);
						ServiceFixture.Call(oZoom, "dataGrid1_MouseUp", dgPallets, ServiceFixture.RowHeader(dgPallets, dgPallets.CurrentRowIndex));
						ServiceFixture.Call(oZoom, "dataGrid1_DoubleClick", dgPallets, EventArgs.Empty);
					};
					oPicker.Start();
					dgEach.Focus();
					dgEach.CurrentCell = new DataGridCell(0, 4);
					// The menu opens the Zoom picker modally; the timer's pick closes it with
					// pallet 10 chosen.
					ServiceFixture.Call(oWindow.ContainerDetailObject, "mnuPalletZoom_Click", null, EventArgs.Empty);
					// The each now belongs to pallet 10, so pallet 1's each grid is empty.
					Assert.Equal(1, oService.Count("ContainerDetailTO.ParentId", 10));
					Assert.Empty(Column(dgEach, "Id"));
				}
			}
		}

		[Fact]
		public void AnUnsavedCaseStaysWhenItsDeleteIsAnsweredNo()
		{
			using (ProgramsService())
			using (DorraTix oWindow = ContainerWindow(true, 1))
			{
				DataGrid dgCase = Find<DataGrid>(oWindow, "dgCase");
				// AddNew gives a row with no Id yet; selecting index 2 picks it after cases 2 and
				// 3.
				DataRowView oNew = ((DataView)dgCase.DataSource).AddNew();
				oNew["Quantity"] = 12;
				oNew.EndEdit();
				dgCase.Select(2);
				// For this block the delete confirmation is answered No.
				using (ServiceFixture.Answer(DialogResult.No))
					oWindow.ContainerDetailObject.DeleteCase();
				// The unsaved row is kept, its Id still null.
				Assert.Equal(new object[] { 2L, 3L, DBNull.Value }, Column(dgCase, "Id"));
			}
		}
	}
}
