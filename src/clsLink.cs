using System;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace AOQBSmartMatch2013
{
	internal class clsLink
	{
		public static SqliteConnection cnBQ;

		/// <summary>Opens mdlDecl.Global.Database; a file that does not exist fails instead of being created.</summary>
		public static bool funConnectBQ()
		{
			try
			{
				cnBQ = new SqliteConnection("Data Source=" + mdlDecl.Global.Database + ";FailIfMissing=True");
				cnBQ.Open();
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("The " + mdlMain.gs_AppName + " database could not be opened: " + ex.Message, mdlMain.gs_AppName);
				return false;
			}
		}

		public static bool funConnectQB(string strFile)
		{
			try
			{
				QBVars.QB.SessionManager.BeginSession(strFile);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("The QuickBooks company file could not be opened: " + ex.Message, mdlMain.gs_AppName);
				return false;
			}
		}

		public static void funDisConnectQB()
		{
			QBVars.QB.SessionManager.EndSession();
		}

		public static void funDisConnectBQ()
		{
			cnBQ.Close();
		}

		/// <summary>A command on the AO database whose values are bound to @p0, @p1, ... in order.</summary>
		public static SqliteCommand funCommand(string strSQL, params object[] values)
		{
			SqliteCommand sqliteCommand = new SqliteCommand(strSQL, cnBQ);
			for (int i = 0; i < values.Length; i++)
			{
				sqliteCommand.Parameters.AddWithValue("@p" + i, values[i]);
			}
			return sqliteCommand;
		}
	}
}
