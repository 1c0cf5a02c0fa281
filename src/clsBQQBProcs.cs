/*
 * Matches records of the AO database to QuickBooks list records, one module at a time, storing
 * each pair as a QBLink row. A module's enum name is both its AO table name and its QBLink.Module
 * value, and its index picks the QuickBooks list. To load a module, that list is copied into the
 * temporary QBList table, and three SQL queries refill the shared tables of mdlDecl that the grids
 * are bound to. Linking or unlinking changes one module's QBLink rows from the grids' active rows
 * and then reloads, so each pair moves between the grids.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Microsoft.VisualBasic.CompilerServices;
using Mono.Data.Sqlite;

namespace AOQBSmartMatch2013
{
	internal class clsBQQBProcs
	{
		// The QuickBooks list that each DataModule is matched against, in the enum's order.
		private static readonly string[] gs_QBLists = { "ItemService", "Account", "Employee", "Customer", "Vendor", "Job", "TimeTracking", "Invoice", "ReceivePayment" };

		public static bool funCreateTables()
		{
			try
			{
				clsLink.funCommand("CREATE TABLE IF NOT EXISTS QBLink (Module TEXT, AOID INTEGER, QBListID TEXT, QBName TEXT)").ExecuteNonQuery();
				clsLink.funCommand("CREATE TABLE IF NOT EXISTS QBSettings (Section TEXT, SettingKey TEXT, UserName TEXT, SettingValue TEXT, PRIMARY KEY (Section, SettingKey, UserName))").ExecuteNonQuery();
				// A TEMP table lives only on the connection that made it, so this must run after
				// clsLink.funConnectBQ and before funGetData.
				clsLink.funCommand("CREATE TEMP TABLE IF NOT EXISTS QBList (ListID TEXT, Name TEXT, Active INTEGER)").ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("The link tables could not be created: " + ex.Message, mdlMain.gs_AppName);
				return false;
			}
		}

		/// <summary>
		/// Loads the module's matched pairs, its unmatched AO records and the unmatched records of its
		/// QuickBooks list into mdlDecl's tables, which the three grids show.
		/// </summary>
		public static bool funGetData(mdlDecl.DataModule dmModule, ref UltraGrid grdLinked, ref UltraGrid grdBQUnLinked, ref UltraGrid grdQuickBooksUnLinked)
		{
			string strModule = dmModule.ToString();
			// Emptied first so rows of the list loaded for the previous module do not stay mixed
			// in.
			clsLink.funCommand("DELETE FROM QBList").ExecuteNonQuery();
			// For example, Client is value 3 of DataModule, so gs_QBLists[3] gives "Customer".
			foreach (DataRow dataRow in QBVars.QB.SessionManager.GetListRecords(gs_QBLists[(int)dmModule]).Rows)
			{
				// IsActive is turned into 1 or 0 so that QBList.Active holds the same kind of
				// value as the Active column the AO queries select.
				clsLink.funCommand("INSERT INTO QBList VALUES (@p0, @p1, @p2)", dataRow["ListID"], dataRow["Name"], Conversions.ToBoolean(dataRow["IsActive"]) ? 1 : 0).ExecuteNonQuery();
			}
			// The table name is joined into the SQL text because a parameter cannot stand for a
			// table name; @p0 binds the module name that QBLink.Module is compared with.
			subFill(mdlDecl.LinkedTables[dmModule], grdLinked, "SELECT a.ID, a.Name, a.Active, l.QBListID, l.QBName FROM " + strModule + " a JOIN QBLink l ON l.AOID = a.ID AND l.Module = @p0", strModule);
			subFill(mdlDecl.AOTables[dmModule], grdBQUnLinked, "SELECT ID, Name, Active FROM " + strModule + " WHERE ID NOT IN (SELECT AOID FROM QBLink WHERE Module = @p0)", strModule);
			subFill(mdlDecl.QBTables[dmModule], grdQuickBooksUnLinked, "SELECT ListID, Name, Active FROM QBList WHERE ListID NOT IN (SELECT QBListID FROM QBLink WHERE Module = @p0)", strModule);
			// Gives true on every path that returns; a failing command throws instead.
			return true;
		}

		// Refilled in place, so the table's view keeps its active-only filter.
		private static void subFill(DataTable dtTable, UltraGrid grdGrid, string strSQL, string strModule)
		{
			dtTable.Clear();
			new SqliteDataAdapter(clsLink.funCommand(strSQL, strModule)).Fill(dtTable);
			// Set to null first so the grid binds again to the refilled table rather than being
			// given the same DataSource a second time.
			grdGrid.DataSource = null;
			grdGrid.DataSource = dtTable;
		}

		public static bool funLink(mdlDecl.DataModule dmModule, ref UltraGrid grdLinked, ref UltraGrid grdBQUnLinked, ref UltraGrid grdQuickBooksUnLinked)
		{
			if (grdBQUnLinked.ActiveRow == null || grdQuickBooksUnLinked.ActiveRow == null)
			{
				MessageBox.Show("Select a record on each side.", mdlMain.gs_AppName);
				return false;
			}
			// The QuickBooks Name is copied into QBLink so the matched grid can show it later from
			// the AO database alone.
			clsLink.funCommand("INSERT INTO QBLink (Module, AOID, QBListID, QBName) VALUES (@p0, @p1, @p2, @p3)", dmModule.ToString(), grdBQUnLinked.ActiveRow.Cells["ID"].Value, grdQuickBooksUnLinked.ActiveRow.Cells["ListID"].Value, grdQuickBooksUnLinked.ActiveRow.Cells["Name"].Value).ExecuteNonQuery();
			// Reloading moves the new pair out of both unmatched grids and into the matched one.
			return funGetData(dmModule, ref grdLinked, ref grdBQUnLinked, ref grdQuickBooksUnLinked);
		}

		public static bool funUnLink(mdlDecl.DataModule dmModule, ref UltraGrid grdLinked, ref UltraGrid grdBQUnLinked, ref UltraGrid grdQuickBooksUnLinked)
		{
			if (grdLinked.ActiveRow == null)
			{
				MessageBox.Show("Select a matched record.", mdlMain.gs_AppName);
				return false;
			}
			// Deletes by module and AO ID, so every link row of that AO record in this module is
			// removed.
			clsLink.funCommand("DELETE FROM QBLink WHERE Module = @p0 AND AOID = @p1", dmModule.ToString(), grdLinked.ActiveRow.Cells["ID"].Value).ExecuteNonQuery();
			return funGetData(dmModule, ref grdLinked, ref grdBQUnLinked, ref grdQuickBooksUnLinked);
		}
	}
}
