using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorraTix.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheMainWindowOpensOnTheOrderPageOfTheConfiguredHost()
		{
			// The window's own proxy reads its address from that setting, so the fixture must
			// listen on the same port.
			using (new ServiceFixture(new Uri(ConfigurationSettings.AppSettings["renrorel"]).Port))
			using (DorraTix oWindow = new DorraTix())
			{
				oWindow.Show();
				DataGrid dgOrders = (DataGrid)oWindow.Controls.Find("dgOrders", true)[0];
				DataView dvOrders = (DataView)dgOrders.DataSource;
				Assert.Equal(new[] { "SO-1001", "SO-1002", "SO-1003", "SO-1004", "SO-1005" },
					dvOrders.Cast<DataRowView>().Select(o => o["OrderNumber"].ToString()).ToArray());
				Assert.Equal("File", oWindow.Menu.MenuItems[0].Text);
			}
		}
	}
}
