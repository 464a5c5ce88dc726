/*
 * Exercises how the service answers ListRequest. Filters are XML: <c> conditions holding a name,
 * an operator and a value, joined inside <l> lists with and/or, and the matches are counted
 * through GetCount. Further tests cover the columns and row order of the AllContainers listing,
 * its paging one row at a time and its reload in place, and the SoapException for an unknown field
 * name. Each test gets its own ServiceFixture, because xUnit builds the class for each test and
 * disposes it afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.Services.Protocols;
using DorraTix.DorraTixWebService;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The stand-in's rules for list requests that the client's screens rest on.
	/// </summary>
	public class ListRequestRuleTests : IDisposable
	{
		#region Members and helpers

		private readonly ServiceFixture m_oService = new ServiceFixture();

		public void Dispose()
		{
			m_oService.Dispose();
		}

		private long Orders(string i_sFilterXml)
		{
			// Counts the orders that match the filter; Count(*) leads the selection, with an
			// order-table field after it.
			return m_oService.m_oProxy.GetCount(new ListRequest { m_sSelection = "Count(*),RFIDOrderHeaderTO.Id", m_sFilterXml = i_sFilterXml });
		}

		private static string Condition(string i_sName, string i_sOp, string i_sValue)
		{
			// Builds one condition; the value goes in as given, with no XML escaping.
			return "<c><n>" + i_sName + "</n><op>" + i_sOp + "</op><v>" + i_sValue + "</v></c>";
		}

		#endregion

		[Theory]
		[InlineData("eq", 1)]
		[InlineData("ne", 11)]
		[InlineData("gt", 6)]
		[InlineData("ge", 7)]
		[InlineData("lt", 5)]
		[InlineData("le", 6)]
		public void EachOperatorComparesTextWithoutCase(string i_sOp, long i_lExpected)
		{
			// Among host 1's orders, compared with the lower-case so-1006: lt finds 5, eq 1 and gt
			// 6, which is 12 in all. So ne gives 11, le 6 and ge 7.
			Assert.Equal(i_lExpected, Orders("<l><op>and</op>" + Condition("RFIDOrderHeaderTO.BackendInstanceId", "eq", "1")
				+ Condition("RFIDOrderHeaderTO.OrderNumber", i_sOp, "so-1006") + "</l>"));
		}

		[Theory]
		[InlineData("and", 1)]
		[InlineData("or", 11)]
		public void AListJoinsItsConditions(string i_sOp, long i_lExpected)
		{
			// Status 5 and host 2 hold together for one order, and either holds for 11.
			Assert.Equal(i_lExpected, Orders("<l><op>" + i_sOp + "</op>" + Condition("RFIDOrderHeaderTO.OrderStatus", "eq", "5")
				+ Condition("RFIDOrderHeaderTO.BackendInstanceId", "eq", "2") + "</l>"));
		}

		[Theory]
		[InlineData("True", 13)]
		[InlineData("False", 1)]
		public void AFlagComparesWithTrueOrFalse(string i_sValue, long i_lExpected)
		{
			// Order.GetInstanceParameters' condition, field name in the client's spelling.
			Assert.Equal(i_lExpected, Orders(Condition("RFIDOrderHeaderTO.RfidOrder", "eq", i_sValue)));
		}

		[Fact]
		public void JoinedFieldsComeWithTheirRowsAndKeepRowsWithoutALine()
		{
			// The column names, their order and their types are pinned; the grids bind to these
			// columns by name.
			AllContainers oPallets = m_oService.Client(new AllContainers(5));
			oPallets.GetFirstPage();
			DataTable oTable = oPallets.GetDataSet().Tables[0];

			Assert.Equal("ContainerDetail", oTable.TableName);
			Assert.Equal(new[] { "Id", "ContainerId", "FromBackend", "HumanReadableTag", "Quantity", "Status", "OrderNumber", "OrderId",
				"OrderLineId", "OrderLineNumber", "BackendInstanceId", "RFIDOrder", "CompanyName", "ProductName" },
				oTable.Columns.Cast<DataColumn>().Take(14).Select(o => o.ColumnName).ToArray());
			Assert.Equal(new[] { typeof(long), typeof(bool), typeof(double), typeof(int) },
				new[] { "Id", "FromBackend", "Quantity", "Status" }.Select(s => oTable.Columns[s].DataType).ToArray());
			// The pallet on no line sorts first (no line number) and stays, with empty line fields.
			Assert.Equal(new object[] { "P-1001-2", "SO-1001", DBNull.Value, DBNull.Value },
				new[] { "ContainerId", "OrderNumber", "OrderLineNumber", "ProductName" }.Select(s => oTable.Rows[0][s]).ToArray());
			Assert.Equal(new object[] { "P-1001-1", "SO-1001", 1, "Tomato Soup 12oz", "Dorra Foods", ServiceFixture.STAND_ALONE_HOST },
				new[] { "ContainerId", "OrderNumber", "OrderLineNumber", "ProductName", "CompanyName", "BackendInstanceId" }
				.Select(s => oTable.Rows[1][s]).ToArray());
		}

		[Fact]
		public void AllContainersPagesOneByOneOverAPalletWithoutALine()
		{
			// SO-1001's pallets by line: P-1001-2 (Id 10, no line), P-1001-1 (1, line 1), and line 2's new one (11).
			Assert.Null(m_oService.m_oProxy.Explode(1, 2, true, 1));
			AllContainers oPallets = m_oService.Client(new AllContainers(5) { m_iPageSize = 1 });
			// Step runs one paging call and returns the Id of the single row then shown. First,
			// next, next, back, back must therefore trace 10, 1, 11, 1, 10.
			Func<Action, object> Step = o => { o(); return oPallets.GetDataSet().Tables[0].Rows[0]["Id"]; };
			Assert.Equal(new object[] { 10L, 1L, 11L, 1L, 10L }, new Action[] { oPallets.GetFirstPage, oPallets.GetNextPage,
				oPallets.GetNextPage, oPallets.GetPrevPage, oPallets.GetPrevPage }.Select(Step).ToArray());
		}

		[Fact]
		public void AllContainersReloadsThePageItShowsAfterAnAction()
		{
			// SO-1001 holds pallets 10, 1 and 11; the reload of the page at 11 must not start at its first.
			Assert.Null(m_oService.m_oProxy.Explode(1, 2, true, 1));
			AllContainers oPallets = m_oService.Client(new AllContainers(5) { m_iPageSize = 1 });
			oPallets.GetFirstPage();
			oPallets.GetNextPage();
			oPallets.GetNextPage();
			// As ContainerView.RefreshCurrentView reloads the shown page.
			oPallets.IsLastPage = false;
			oPallets.Action = "delete";
			oPallets.GetNextPage();
			Assert.Equal(11L, oPallets.GetDataSet().Tables[0].Rows[0]["Id"]);
		}

		[Theory]
		[InlineData("RFIDOrderHeaderTO.Nope", null, "RFIDOrderHeaderTO.Nope")]
		[InlineData("RFIDOrderHeaderTO.*", "<c><n>NopeTO.Id</n><op>eq</op><v>1</v></c>", "NopeTO.Id")]
		public void AnUnknownNameIsRefusedWithAFault(string i_sSelection, string i_sFilterXml, string i_sName)
		{
			// An unknown name must raise a SoapException whether it appears in the selection or
			// inside the filter, and its Detail must quote the name in single quotes. A null
			// filter is accepted for the first case.
			SoapException oFault = Assert.Throws<SoapException>(() =>
				m_oService.m_oProxy.GetData(new ListRequest { m_sSelection = i_sSelection, m_sFilterXml = i_sFilterXml }));
			Assert.Contains("'" + i_sName + "'", oFault.Detail.InnerText);
		}
	}
}
