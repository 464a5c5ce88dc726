using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using DorraTix;
using DorraTix.DorraTixWebService;
using SoapHost = RenroRelService.SoapHost;
using Xunit;

// The client keeps its host id (BaseType.m_lHostId) and its I18N resources in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorraTix.Tests
{
	/// <summary>
	/// The service stand-in started in-process on a free loopback port with a fresh database (its
	/// schema and seed), and a RenroRel proxy pointed at it, as Form1_Load points the program's.
	/// Seed: host 1 is stand-alone (HostType 30) with orders SO-1001..SO-1012 (Ids 1..12), host 2
	/// fully host-driven (HostType 10) with HD-2001 and HD-2002 (Ids 13, 14).
	/// </summary>
	public sealed class ServiceFixture : IDisposable
	{
		#region Members

		public const long STAND_ALONE_HOST = 1;
		public const long HOST_DRIVEN_HOST = 2;

		public readonly string m_sFolder;
		private readonly SoapHost m_oHost;
		public readonly RenroRel m_oProxy;

		#endregion

		/// <summary>
		/// Mono's Application.StartupPath is the folder of the command line's first argument, which
		/// under dotnet test is the SDK's test host; the program's files (resources, RFID-Icons) are
		/// beside DorraTix.exe in the test folder, so the command line names that program.
		/// </summary>
		[DllImport("__Internal")]
		private static extern int mono_runtime_set_main_args(int i_iArgc, string[] i_asArgv);

		/// <summary>
		/// On Mono the first RenroRel built (SoapHttpClientProtocol reaches System.Web's HttpRuntime)
		/// swaps the process's configuration system for ASP.NET's, which finds no appSettings outside
		/// a web site; the business classes read theirs (pagesize, ...) after that. The configuration
		/// systems from before are put back, once.
		/// </summary>
		static ServiceFixture()
		{
			mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorraTix.exe") });
			FieldInfo[] aoSystems = { typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static),
				typeof(ConfigurationSettings).GetField("config", BindingFlags.NonPublic | BindingFlags.Static) };
			object[] aoBefore = Array.ConvertAll(aoSystems, o => o.GetValue(null));
			new RenroRel().Dispose();
			for (int i = 0; i < aoSystems.Length; i++)
				aoSystems[i].SetValue(null, aoBefore[i]);
		}

		public ServiceFixture() : this(FreePort())
		{
		}

		/// <summary>On a given port: the one the program's renrorel setting names, for the forms.</summary>
		public ServiceFixture(int iPort)
		{
			m_sFolder = Path.Combine(Path.GetTempPath(), "renrorel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_sFolder);
			m_oHost = new SoapHost(iPort, Path.Combine(m_sFolder, "renrorel.db"), Path.Combine(m_sFolder, "spool"));
			m_oHost.Start();
			m_oProxy = new RenroRel { Url = "http://127.0.0.1:" + iPort + "/JalneRioService/RenroRel.asmx" };

			// The status texts the business classes fill in come from the I18N resources.
			I18N.initialize("zenrevobuilder", System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "resources" + Path.DirectorySeparatorChar);
			BaseType.m_lHostId = STAND_ALONE_HOST;
		}

		private static int FreePort()
		{
			TcpListener oProbe = new TcpListener(IPAddress.Loopback, 0);
			oProbe.Start();
			int iPort = ((IPEndPoint)oProbe.LocalEndpoint).Port;
			oProbe.Stop();
			return iPort;
		}

		/// <summary>A business object of the client joined to the service as the program joins it.</summary>
		public T Client<T>(T i_oObject) where T : BaseType
		{
			i_oObject.DataController = m_oProxy;
			return i_oObject;
		}

		/// <summary>
		/// The window a detail object reports to; with i_bContainerWindow it is the container
		/// window, whose ContainerDetailObject shows a pallet's own rows.
		/// </summary>
		public static DorraTix ViewController(bool i_bContainerWindow)
		{
			DorraTix oWindow = new DorraTix();
			if (i_bContainerWindow)
				oWindow.ContainerDetailObject = new ContainerDetails();
			return oWindow;
		}

		/// <summary>
		/// Answers every message box that comes up (a refused save's), as the user would, so that
		/// none stops the run; disposing the timer ends it.
		/// </summary>
		public static System.Windows.Forms.Timer Answer(System.Windows.Forms.DialogResult i_eAnswer)
		{
			System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 200 };
			oTimer.Tick += delegate
			{
				foreach (System.Windows.Forms.Form oModal in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(o => o.Modal).ToArray())
					oModal.DialogResult = i_eAnswer;
			};
			oTimer.Start();
			return oTimer;
		}

		/// <summary>A handler or other member of a form, called as the form's own events call it.</summary>
		public static object Call(object i_oObject, string i_sName, params object[] i_aoArgs)
		{
			return i_oObject.GetType().GetMethod(i_sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(i_oObject, i_aoArgs);
		}

		/// <summary>A left click on a row's header, as the grids' MouseUp handlers (dgOrders_MouseUp, the Zoom picker) read it.</summary>
		public static System.Windows.Forms.MouseEventArgs RowHeader(System.Windows.Forms.DataGrid i_dgGrid, int i_iRow)
		{
			return new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, i_dgGrid.GetCellBounds(i_iRow, 0).Y + 3, 0);
		}

		/// <summary>A count through the service, e.g. Count("ContainerDetailTO.OrderID", 1).</summary>
		public long Count(string i_sField, object i_oValue)
		{
			return m_oProxy.GetCount(new ListRequest
			{
				m_sSelection = "Count(*)," + i_sField,
				m_sFilterXml = "<c><n>" + i_sField + "</n><op>eq</op><v>" + i_oValue + "</v></c>"
			});
		}

		public void Dispose()
		{
			m_oHost.Stop();
			Directory.Delete(m_sFolder, true);
		}
	}
}
