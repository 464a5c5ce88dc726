using System;
using System.IO;
using System.Net;
using System.Configuration;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
	/// <summary>
	/// Logs all the exceptions to a Text file.
	/// </summary>
	public class ErrorLogger
	{
		#region Public static members
		
		/// <summary> 
		/// Name of the text file where errors will be logged
		/// </summary>
		public static string sErrorLogFileName = null;

		/// <summary> 
		/// Name of the text file where exceptions will be logged temporarily
		/// </summary>
		public static string sTempLogFileName = null;
		#endregion
		
		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public ErrorLogger()
		{}
		#endregion
						
		#region Public methods

		/// <summary>
		/// Writes the details of the given exception to the error log file
		/// </summary>
		/// <param name="i_oExc">Exception object</param>		
		public static bool LogException(Exception i_oExc)
		{
			StreamWriter oErrorLog = null; 
			try
			{
				
				// The path is resolved once and kept in a static for every later call. It comes
				// from the errorlogfilepath setting, or else sits next to the executable.
				if(sErrorLogFileName == null)
				{
					sErrorLogFileName = ConfigurationSettings.AppSettings["errorlogfilepath"];
					if(sErrorLogFileName == null)
					{
						sErrorLogFileName = Application.StartupPath;
						sErrorLogFileName = sErrorLogFileName + System.IO.Path.DirectorySeparatorChar + "PalletBuilderErrorLog.txt";
					}					
				}
				// Opened in append mode, so each exception adds a block to the existing file.
				oErrorLog = new StreamWriter(sErrorLogFileName,true);	
				oErrorLog.WriteLine(I18N.getString("lblDate")+ " " + DateTime.Now.ToShortDateString());
				oErrorLog.WriteLine(I18N.getString("lblTime")+ " " + DateTime.Now.ToLongTimeString()); 
				oErrorLog.WriteLine(I18N.getString("lblSource")+ " " + i_oExc.Source.ToString().Trim()); 
				oErrorLog.WriteLine(I18N.getString("lblMethod")+ " " + i_oExc.TargetSite.Name.ToString()); 
				oErrorLog.WriteLine(I18N.getString("lblHost")+ " " + Dns.GetHostName().ToString()); 

				string strDesc = null;
				// Type names are compared exactly, so subclasses of WebException or SoapException
				// do not get the extra text.
				if(i_oExc.GetType().Name == "WebException") 
				{
					strDesc = I18N.getString("lblWSNotFound") +
						" " +  
						ConfigurationSettings.AppSettings["renrorel"] + 
						" " + 
						I18N.getString("lblWSNotFound2") + 
						"  ";
				}			
				oErrorLog.WriteLine(I18N.getString("lblError")+ " " +
					strDesc +
					i_oExc.Message.ToString().Trim()); 
				if(i_oExc.GetType().Name == "SoapException" && ((SoapException)i_oExc).Detail != null) 
					oErrorLog.WriteLine(((SoapException)i_oExc).Detail.InnerText.ToString().Trim());
				oErrorLog.WriteLine(I18N.getString("lblStackTrace")+ " " + i_oExc.StackTrace.ToString().Trim()); 
				oErrorLog.WriteLine(I18N.getString("lblErrorLogBreak")); 
				// On any failure the user gets a message box instead and false is returned; the
				// writer is closed in finally either way.
				oErrorLog.Flush(); 
				oErrorLog.Close(); 
				return true;
				
			}
			catch(Exception e)
			{
				MessageBox.Show(I18N.getString("lblErrorLoggingException")+ I18N.getString("lblNewLine") + e.Message,
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return false;
			}
			finally
			{
				if(oErrorLog != null)
					oErrorLog.Close();
			}
		}
		#endregion Public methods
	}
}
