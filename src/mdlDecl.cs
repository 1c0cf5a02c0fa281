/*
 * Names nine modules and keeps, for each module, one table of matched pairs, one of unmatched AO
 * records and one of unmatched QuickBooks records, created once and refilled in place.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AOQBSmartMatch2013
{
	internal static class mdlDecl
	{
		public enum DataModule { Activity, Expense, Employee, Client, Vendor, Project, TimeEntry, Invoice, Payment }

		public static class Global
		{
			public static string Database;
		}

		/// <summary>One DataTable a module, reached by its DataModule.</summary>
		public class ModuleTables : Dictionary<DataModule, DataTable>
		{
			public ModuleTables()
			{
				// Each enum value gets its table here, so every module key exists before any
				// lookup.
				foreach (DataModule dataModule in Enum.GetValues(typeof(DataModule)))
				{
					Add(dataModule, new DataTable(dataModule.ToString()));
				}
			}

			public DataTable Activity
			{
				get { return this[DataModule.Activity]; }
			}
		}

		public static readonly ModuleTables LinkedTables = new ModuleTables();
		public static readonly ModuleTables AOTables = new ModuleTables();
		public static readonly ModuleTables QBTables = new ModuleTables();
	}
}
