// Stand-in for the backend web service behind the client's SOAP proxy
// DorraTix.DorraTixWebService.RenroRel, which is not in the project: SOAP 1.1 document/literal
// over HttpListener on 127.0.0.1, any path (the client's settings use
// /JalneRioService/RenroRel.asmx), data in SQLite through Mono.Data.Sqlite,
// created from schema.sql and seed.sql beside the program when the database file does not exist.
//
// Command line: RenroRelService.exe PORT DATABASE-FILE [SPOOL-FOLDER]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Mono.Data.Sqlite;

namespace RenroRelService
{
	public static class Program
	{
		public static int Main(string[] i_asArgs)
		{
			int iPort;
			if (i_asArgs.Length < 2 || !int.TryParse(i_asArgs[0], out iPort))
			{
				Console.Error.WriteLine("usage: RenroRelService.exe PORT DATABASE-FILE [SPOOL-FOLDER]");
				return 2;
			}
			SoapHost oHost = new SoapHost(iPort, i_asArgs[1], i_asArgs.Length > 2 ? i_asArgs[2] : null);
			oHost.Start();
			Console.WriteLine("RenroRel stand-in: http://127.0.0.1:" + iPort + "/JalneRioService/RenroRel.asmx");
			oHost.Wait();
			return 0;
		}
	}

	/// <summary>
	/// The service: a plain HttpListener loop on one thread. Each request's body element names the
	/// operation, a public method of RenroRelOperations of that name; each child element is one
	/// parameter, read with an XmlSerializer of the parameter's type rooted at the parameter's name
	/// (this round-trips DataSets with their diffgram row states, long[], string[] and ListRequest).
	/// The answer is OpResponse/OpResult, or a SOAP fault whose detail holds the readable message.
	/// </summary>
	public class SoapHost
	{
		#region Members

		public const string NS = "http://tempuri.org/";
		private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";

		private readonly HttpListener m_oListener = new HttpListener();
		private readonly SqliteConnection m_oConnection;
		private readonly RenroRelOperations m_oOperations;
		private readonly Dictionary<string, XmlSerializer> m_oSerializers = new Dictionary<string, XmlSerializer>();
		private Thread m_oThread;

		#endregion

		#region Start and stop

		/// <summary>
		/// Opens the database (created from schema.sql and seed.sql beside this assembly when the
		/// file is missing) and prepares to listen on 127.0.0.1:i_iPort, any path.
		/// </summary>
		public SoapHost(int i_iPort, string i_sDatabasePath, string i_sSpoolFolder)
		{
			bool bCreate = !File.Exists(i_sDatabasePath);
			m_oConnection = new SqliteConnection("Data Source=" + i_sDatabasePath + ";Version=3");
			m_oConnection.Open();
			if (bCreate)
			{
				string sDir = AppDomain.CurrentDomain.BaseDirectory;
				foreach (string sFile in new[] { "schema.sql", "seed.sql" })
					using (SqliteCommand oCmd = new SqliteCommand(File.ReadAllText(Path.Combine(sDir, sFile)), m_oConnection))
						oCmd.ExecuteNonQuery();
			}
			m_oOperations = new RenroRelOperations(m_oConnection, i_sSpoolFolder);
			m_oListener.Prefixes.Add("http://127.0.0.1:" + i_iPort + "/");
			// The Settings dialog lets the user name the host; "localhost" is this same loopback address.
			m_oListener.Prefixes.Add("http://localhost:" + i_iPort + "/");
		}

		public void Start()
		{
			m_oListener.Start();
			m_oThread = new Thread(Serve) { IsBackground = true, Name = "RenroRel stand-in" };
			m_oThread.Start();
		}

		public void Wait()
		{
			m_oThread.Join();
		}

		public void Stop()
		{
			m_oListener.Close();
			m_oThread.Join();
			m_oConnection.Close();
		}

		#endregion

		#region Requests

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext oContext;
				try
				{
					oContext = m_oListener.GetContext();
				}
				catch (Exception)
				{
					return; // the listener was closed
				}
				byte[] abAnswer;
				try
				{
					abAnswer = Answer(oContext.Request.InputStream);
					oContext.Response.StatusCode = 200;
				}
				catch (Exception oExp)
				{
					while (oExp is TargetInvocationException && oExp.InnerException != null)
						oExp = oExp.InnerException;
					abAnswer = Fault(oExp.Message);
					oContext.Response.StatusCode = 500;
				}
				oContext.Response.ContentType = "text/xml; charset=utf-8";
				oContext.Response.ContentLength64 = abAnswer.Length;
				oContext.Response.OutputStream.Write(abAnswer, 0, abAnswer.Length);
				oContext.Response.Close();
			}
		}

		/// <summary>
		/// Calls the operation the SOAP body names and writes its answer envelope; a null result (or
		/// void) leaves the OpResult element out.
		/// </summary>
		private byte[] Answer(Stream i_oBody)
		{
			XmlDocument oRequest = new XmlDocument();
			oRequest.Load(i_oBody);
			XmlNamespaceManager oNs = new XmlNamespaceManager(oRequest.NameTable);
			oNs.AddNamespace("soap", SOAP_NS);
			XmlElement oCall = oRequest.SelectSingleNode("/soap:Envelope/soap:Body/*", oNs) as XmlElement;
			if (oCall == null)
				throw new InvalidOperationException("The request has no SOAP body.");
			MethodInfo oMethod = typeof(RenroRelOperations).GetMethod(oCall.LocalName,
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (oMethod == null)
				throw new InvalidOperationException("The service has no operation " + oCall.LocalName + ".");

			ParameterInfo[] aoParams = oMethod.GetParameters();
			object[] aoArgs = new object[aoParams.Length];
			for (int i = 0; i < aoParams.Length; i++)
			{
				XmlElement oArg = oCall[aoParams[i].Name, NS];
				if (oArg != null)
					aoArgs[i] = Serializer(aoParams[i].ParameterType, aoParams[i].Name).Deserialize(new XmlNodeReader(oArg));
				else if (aoParams[i].ParameterType.IsValueType)
					aoArgs[i] = Activator.CreateInstance(aoParams[i].ParameterType);
			}
			object oResult = oMethod.Invoke(m_oOperations, aoArgs);

			return Envelope(oWriter =>
			{
				oWriter.WriteStartElement(oCall.LocalName + "Response", NS);
				if (oResult != null)
					Serializer(oMethod.ReturnType, oCall.LocalName + "Result").Serialize(oWriter, oResult);
				oWriter.WriteEndElement();
			});
		}

		private static byte[] Fault(string i_sMessage)
		{
			return Envelope(oWriter =>
			{
				oWriter.WriteStartElement("soap", "Fault", SOAP_NS);
				oWriter.WriteElementString("faultcode", "soap:Server");
				oWriter.WriteElementString("faultstring", i_sMessage);
				oWriter.WriteElementString("detail", i_sMessage);
				oWriter.WriteEndElement();
			});
		}

		private static byte[] Envelope(Action<XmlWriter> i_oWriteBody)
		{
			MemoryStream oStream = new MemoryStream();
			using (XmlWriter oWriter = XmlWriter.Create(oStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				oWriter.WriteStartElement("soap", "Envelope", SOAP_NS);
				oWriter.WriteStartElement("soap", "Body", SOAP_NS);
				i_oWriteBody(oWriter);
				oWriter.WriteEndElement();
				oWriter.WriteEndElement();
			}
			return oStream.ToArray();
		}

		private XmlSerializer Serializer(Type i_oType, string i_sRoot)
		{
			XmlSerializer oSerializer;
			string sKey = i_oType.FullName + " " + i_sRoot;
			if (!m_oSerializers.TryGetValue(sKey, out oSerializer))
				m_oSerializers[sKey] = oSerializer = new XmlSerializer(i_oType, new XmlRootAttribute(i_sRoot) { Namespace = NS });
			return oSerializer;
		}

		#endregion
	}
}
