// Stand-in for the QuickBooks SDK session, as QuickBooks cannot run here. The company file it
// opens is a DataSet XML file: one element a record, named after its QuickBooks list, with the
// fields ListID, Name and IsActive (see stubs/company.xml).
using System.Data;
using System.IO;

namespace QuickBooks
{
	public class QBSessionManager
	{
		private DataSet dsCompany;
		private string strCompanyFile = "";

		/// <summary>Opens the company file; a missing or unreadable file throws.</summary>
		public void BeginSession(string qbFile)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(qbFile);
			dsCompany = ds;
			strCompanyFile = Path.GetFullPath(qbFile);
		}

		public string GetCurrentCompanyFileName()
		{
			return strCompanyFile;
		}

		/// <summary>The records of one list, empty when the company file holds none.</summary>
		public DataTable GetListRecords(string listName)
		{
			return dsCompany.Tables[listName] ?? new DataTable(listName);
		}

		public void EndSession()
		{
			dsCompany = null;
			strCompanyFile = "";
		}
	}
}
