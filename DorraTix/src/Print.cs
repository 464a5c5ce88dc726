using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
	/// <summary>
	/// Inherits from BaseType and used to retrieve data for the label printer
	/// </summary>
	public class Print : BaseType
	{
		#region public Methods
		
		/// <summary>
		/// Overrides the method defined in Base class
		/// </summary>
		/// <returns>ListRequest</returns>
		public override ListRequest GetListRequest()
		{
			// No list request; this type only serves printer and template lookups.
			return null;
		}	

		/// <summary>
		/// Overrides the method defined in Base class. Always returns false.
		/// </summary>       
		public override bool Validate()
		{
			// Always false, so a save through the base flow never goes ahead for this type.
			return false;
		}

		/// <summary>
		/// Overloaded Method to Validate each row. Always returns false.
		/// </summary>
		public override bool Validate(DataRow i_oDr)
		{								
			return false;
		}

		#endregion

		#region Public Members 
		/// <summary>
		/// Selected printer and template names; they are not used by the methods shown.
		/// </summary>
		public string m_sPrinterName = null;

		public string m_sTemplateName = null;
		#endregion

		#region Constructors and Destructor
		public Print() : base()
		{
			
		}
		#endregion

		#region Public Methods
			
		/// <summary>
		/// Retrieves the list of printers 
		/// </summary>     
		public DataSet GetPrinters()
		{
			ListRequest oRequest = new ListRequest();
			// No filter or order is set, so the request asks for every printer with only its Id
			// and name.
			oRequest.m_sSelection = "PrinterTO.Id,PrinterTO.PrinterName";
			return m_oDataController.GetData(oRequest);
		}
			
		/// <summary>
		/// Retrieves the List of Label templates
		/// </summary>     
		public DataSet GetTemplates()
		{
			ListRequest oRequest = new ListRequest();
			oRequest.m_sSelection = "LabelTemplateTO.Id,LabelTemplateTO.Name";
			return m_oDataController.GetData(oRequest);
		}
						
		#endregion
	}
}
