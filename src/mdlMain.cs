using System;
using System.Windows.Forms;

namespace AOQBSmartMatch2013
{
	internal static class mdlMain
	{
		public const string gs_AppName = "AO";
		public const string gs_HelpURL = "http://www.vendor-support.example/help.htm";

		/// <summary>
		/// args[0] is the AO database file, args[1] the QuickBooks company file; the form runs only
		/// when both are connected.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			mdlDecl.Global.Database = args[0];
			if (clsLink.funConnectBQ() && clsLink.funConnectQB(args[1]))
			{
				Application.Run(frmMainQBLink.DefInstance);
			}
		}
	}
}
