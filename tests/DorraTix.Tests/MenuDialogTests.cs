/*
 * Opens the program's own windows (ContainerView, the DorraTix main window, Settings, SetHost,
 * AboutUs) against a ServiceFixture that listens on the port of the renrorel setting, so the
 * windows reach it through their own configured address. Controls are found by name through Find
 * and pressed with PerformClick, and grids are read back as lists of row Ids. Tests that let
 * Settings or SetHost rewrite DorraTix.exe.config read its bytes first and write them back in
 * finally, so the file is restored for the next test even after a failed assert.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DorraTix.Tests
{
	/// <summary>
	/// The jobs of the Actions, Help and File menus that open their own windows, driven
	/// through those windows as a user drives them, on the port that the renrorel setting names.
	/// </summary>
	public class MenuDialogTests : IDisposable
	{
		#region Members and helpers

		/// <summary>
		/// Only the port of the configured address is taken, so the fixture listens where the
		/// windows will call.
		/// </summary>
		private readonly ServiceFixture m_oService = new ServiceFixture(new Uri(ConfigurationSettings.AppSettings["renrorel"]).Port);

		public void Dispose()
		{
			m_oService.Dispose();
		}

		private static T Find<T>(Control i_oForm, string i_sName) where T : Control
		{
			// Searches all nested controls and takes the first match; a name that is not found
			// makes [0] throw IndexOutOfRangeException.
			return (T)i_oForm.Controls.Find(i_sName, true)[0];
		}

		/// <summary>The Ids of the rows a grid shows.</summary>
		private static long[] Ids(DataGrid i_oGrid)
		{
			// Reads through the grid's DataView, so the Ids follow the view's sort and filter, not
			// the table's row order.
			return ((DataView)i_oGrid.DataSource).Cast<DataRowView>().Select(o => Convert.ToInt64(o["Id"])).ToArray();
		}

		/// <summary>The program's settings file that Settings and SetHost rewrite: the test folder's copy.</summary>
		private static string ConfigFile
		{
			get { return Path.Combine(Application.StartupPath, "DorraTix.exe.config"); }
		}

		private static string Setting(string i_sKey)
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.Load(ConfigFile);
			// The file is loaded from disk on each call, so it shows the latest write. A missing
			// key leaves a null element, and GetAttribute then throws NullReferenceException.
			return ((XmlElement)oDoc.SelectSingleNode("/configuration/appSettings/add[@key='" + i_sKey + "']")).GetAttribute("value");
		}

		#endregion

		[Fact]
		public void AllContainersPagesAndFindsEachLevelAndOpensAPalletsContainerWindow()
		{
			// SO-1002's line becomes 16 cases (Ids 11 to 26) beside SO-1001's loose case 4.
			Assert.Null(m_oService.m_oProxy.Explode(2, 3, true, 4));
			using (ContainerView oView = new ContainerView())
			{
				oView.Show();
				// The first pallet page lists the pallet without a line, 10, ahead of pallet 1.
				Assert.Equal(new long[] { 10, 1 }, Ids(Find<DataGrid>(oView, "dgPallet")));

				Find<TabControl>(oView, "tabControlCntVw").SelectedIndex = 1;
				DataGrid dgCase = Find<DataGrid>(oView, "dgCase");
				// Pages hold five cases: case 4, then 11 to 14; Next moves on to 15 to 19.
				Assert.Equal(new long[] { 4, 11, 12, 13, 14 }, Ids(dgCase));
				Find<Button>(oView, "btnCaseNext").PerformClick();
				Assert.Equal(new long[] { 15, 16, 17, 18, 19 }, Ids(dgCase));

				Find<TextBox>(oView, "txtFindOrdr").Text = "SO-1002";
				Find<Button>(oView, "btnFindOrdr").PerformClick();
				// Finding SO-1002 starts the case list at its first case, 11, and leaves out
				// SO-1001's case 4.
				Assert.Equal(new long[] { 11, 12, 13, 14, 15 }, Ids(dgCase));
			}

			// A pallet's row header double-clicked: the container window, built as ContainerView
			// builds it, shows the pallet's cases.
			using (DorraTix oWindow = new DorraTix())
			{
				// These settings put the window into container-only mode at pallet level for
				// pallet 1. They are all set before Show, because a Form raises Load on its first
				// showing.
				oWindow.HideOrderGrid();
				oWindow.ContainerDetailView = true;
				oWindow.m_bOnlyContainers = true;
				oWindow.RFIDOrder = true;
				oWindow.PalletLevel = true;
				oWindow.CaseId = oWindow.ParentId = 1;
				oWindow.ShowAtOrderLevel = true;
				oWindow.Show();
				// Pallet 1 holds cases 2 and 3.
				Assert.Equal(new long[] { 2, 3 }, Ids(Find<DataGrid>(oWindow.ContainerDetailObject, "dgCase")));
			}
		}

		[Fact]
		public void TheCasesLastButtonReportsAServiceThatIsGone()
		{
			Assert.Null(m_oService.m_oProxy.Explode(2, 3, true, 4));
			using (ContainerView oView = new ContainerView())
			{
				oView.Show();
				Find<TabControl>(oView, "tabControlCntVw").SelectedIndex = 1;
				// The view's proxy now points where no service answers, so the Last click fails.
				// Answer OK dismisses the error, and the grid must keep the page it showed.
				oView.DataController.Url = "http://127.0.0.1:1/JalneRioService/RenroRel.asmx";
				using (ServiceFixture.Answer(DialogResult.OK))
					Find<Button>(oView, "btnCaseLast").PerformClick();
				Assert.Equal(new long[] { 4, 11, 12, 13, 14 }, Ids(Find<DataGrid>(oView, "dgCase")));
			}
		}

		[Fact]
		public void AnEmptyAllContainersGridTakesTheFocus()
		{
			using (ContainerView oView = new ContainerView())
			{
				oView.Show();
				Find<TextBox>(oView, "txtFindOrdr").Text = "SO-1002";
				Find<Button>(oView, "btnFindOrdr").PerformClick();
				DataGrid dgPallet = Find<DataGrid>(oView, "dgPallet");
				// This test makes no Explode call, and the search for SO-1002 finds no pallets.
				Assert.Empty(Ids(dgPallet));
				// Mono's grid entered edit on a row that was not there (IndexOutOfRangeException).
				dgPallet.Select();
				Assert.True(dgPallet.ContainsFocus || oView.ActiveControl == dgPallet);
			}
		}

		[Fact]
		public void SettingsAndSetHostWriteTheServiceAddressAndTheHostIntoTheProgramsConfig()
		{
			// The config's exact bytes are kept so that finally can restore them.
			byte[] abConfig = File.ReadAllBytes(ConfigFile);
			try
			{
				using (Settings oSettings = new Settings())
				{
					oSettings.Show();
					Assert.Equal("127.0.0.1", Find<TextBox>(oSettings, "txtPltzeSrvcHost").Text);
					ComboBox cmbHostId = Find<ComboBox>(oSettings, "cmbHostId");
					// The host list comes from the service's BackendInstance rows, as the next
					// test shows by emptying them, and the host already in the file, 1, is
					// preselected.
					Assert.Equal(new[] { "2 - Host ERP (fully host-driven)", "1 - Stand-alone warehouse" }, cmbHostId.Items.Cast<string>().ToArray());
					Assert.Equal("1 - Stand-alone warehouse", cmbHostId.SelectedItem);

					Find<TextBox>(oSettings, "txtPltzeSrvcHost").Text = "localhost";
					Find<TextBox>(oSettings, "txtPltzeSrvcPort").Text = "8113";
					// Index 0 is host 2, so OK must write backendinstanceid 2 and an address
					// rebuilt from the host and port boxes around the fixed service path.
					cmbHostId.SelectedIndex = 0;
					Find<Button>(oSettings, "btnOk").PerformClick();
					Assert.Equal(2, oSettings.m_lCurrentHostId);
				}
				Assert.Equal("http://localhost:8113/JalneRioService/RenroRel.asmx", Setting("renrorel"));
				Assert.Equal("2", Setting("backendinstanceid"));

				// At a start with no host set: SetHost lists the hosts after "Select"; the one chosen
				// is written and handed to the main window.
				DorraTix oCaller = ServiceFixture.ViewController(false);
				using (SetHost oSetHost = new SetHost { m_oCaller = oCaller })
				{
					oSetHost.Show();
					ComboBox comboBox1 = Find<ComboBox>(oSetHost, "comboBox1");
					// SetHost puts Select at index 0, so index 2 picks host 1. btnIds writes it to
					// the file and hands it to the caller's m_lHostId.
					Assert.Equal(new[] { "Select", "2 - Host ERP (fully host-driven)", "1 - Stand-alone warehouse" }, comboBox1.Items.Cast<string>().ToArray());
					comboBox1.SelectedIndex = 2;
					Find<Button>(oSetHost, "btnIds").PerformClick();
				}
				Assert.Equal(1, oCaller.m_lHostId);
				Assert.Equal("1", Setting("backendinstanceid"));
			}
			finally
			{
				File.WriteAllBytes(ConfigFile, abConfig);
			}
		}

		[Fact]
		public void SettingsWithNoHostListedStillSavesTheServiceAddress()
		{
			// Emptying BackendInstance leaves Settings with no host to list; Answer covers any
			// message box on the way.
			m_oService.m_oProxy.GetDataBySQL("delete from BackendInstance");
			byte[] abConfig = File.ReadAllBytes(ConfigFile);
			try
			{
				using (Settings oSettings = new Settings())
				using (ServiceFixture.Answer(DialogResult.OK))
				{
					oSettings.Show();
					Assert.Empty(Find<ComboBox>(oSettings, "cmbHostId").Items);
					Find<TextBox>(oSettings, "txtPltzeSrvcPort").Text = "8113";
					Find<Button>(oSettings, "btnOk").PerformClick();
				}
				Assert.Equal("http://127.0.0.1:8113/JalneRioService/RenroRel.asmx", Setting("renrorel"));
				// backendinstanceid stays at the 1 already in the file, while the address takes
				// the new port and the unchanged host.
				Assert.Equal("1", Setting("backendinstanceid"));
			}
			finally
			{
				File.WriteAllBytes(ConfigFile, abConfig);
			}
		}

		[Fact]
		public void SettingsWithNoServiceHostWritesNothingAndStaysOpen()
		{
			byte[] abConfig = File.ReadAllBytes(ConfigFile);
			try
			{
				using (Settings oSettings = new Settings())
				using (ServiceFixture.Answer(DialogResult.OK))
				{
					oSettings.Show();
					// A blank host makes OK refuse: the form stays visible, and the file must be
					// byte for byte what it was.
					Find<TextBox>(oSettings, "txtPltzeSrvcHost").Text = "";
					Find<Button>(oSettings, "btnOk").PerformClick();
					Assert.True(oSettings.Visible);
				}
				Assert.Equal(abConfig, File.ReadAllBytes(ConfigFile));
			}
			finally
			{
				File.WriteAllBytes(ConfigFile, abConfig);
			}
		}

		[Fact]
		public void TheHelpFileBesideTheProgramIsACompiledHelpFileOfTheJobsPage()
		{
			byte[] abHelp = File.ReadAllBytes(Path.Combine(Application.StartupPath, "rfid.chm"));
			// ITSF is the signature a compiled HTML Help file starts with; the page name is then
			// found by reading the whole file as ASCII.
			Assert.Equal("ITSF", Encoding.ASCII.GetString(abHelp, 0, 4));
			Assert.Contains("/rfid.html", Encoding.ASCII.GetString(abHelp));
		}

		[Fact]
		public void AboutShowsTheProgramsDescription()
		{
			using (AboutUs oAbout = new AboutUs())
			{
				oAbout.Show();
				Assert.Equal("About DorraTix", oAbout.Text);
				Assert.StartsWith("DorraTix RFID Pallet Builder: builds", Find<Label>(oAbout, "lblInfo").Text);
			}
		}

		[Fact]
		public void FileExitWithNothingUnsavedClosesTheWindow()
		{
			using (DorraTix oWindow = new DorraTix())
			{
				oWindow.Show();
				// File is the first menu and Exit its seventh item; the text check catches an
				// index that lands on another item.
				MenuItem mnuItemExit = oWindow.Menu.MenuItems[0].MenuItems[6];
				Assert.Equal("Exit", mnuItemExit.Text);
				mnuItemExit.PerformClick();
				// With nothing unsaved Exit closes without asking, and closing a form opened with
				// Show disposes it.
				Assert.True(oWindow.IsDisposed);
			}
		}
	}
}
