using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace AOQBSmartMatch2013
{
	internal partial class frmMainQBLink
	{
		internal UltraToolbarsManager TB;
		internal UltraTabControl tcLinkUnLink;
		internal Label Label1;
		internal Label Label2;
		internal GroupBox gbMatch;
		internal GroupBox gbAOAUnmatch;
		internal CheckBox chkAOMActive;
		internal CheckBox chkAOUMActive;
		internal CheckBox chkQBUMActive;
		internal UltraGrid grdLinked;
		internal UltraGrid grdBQUnLinked;
		internal UltraGrid grdQuickBooksUnLinked;
		internal Label ulblQBFile;
		internal Label ulblBQFileC;
		internal Label ulblBQFile;

		private void InitializeComponent()
		{
			TB = new UltraToolbarsManager();
			tcLinkUnLink = new UltraTabControl { Dock = DockStyle.Fill };
			UltraTab tabLink = new UltraTab { Key = "Link", Text = "Matched" };
			UltraTab tabUnLink = new UltraTab { Key = "UnLink", Text = "Unmatched" };
			Label1 = new Label { Dock = DockStyle.Top };
			Label2 = new Label { Dock = DockStyle.Top };
			gbMatch = new GroupBox { Dock = DockStyle.Top, Height = 45 };
			gbAOAUnmatch = new GroupBox { Dock = DockStyle.Top, Height = 45 };
			chkAOMActive = new CheckBox { Name = "chkAOMActive", Text = "Active only", Location = new Point(10, 15) };
			chkAOUMActive = new CheckBox { Name = "chkAOUMActive", Text = "Active AO only", Location = new Point(10, 15), Width = 150 };
			chkQBUMActive = new CheckBox { Name = "chkQBUMActive", Text = "Active QuickBooks only", Location = new Point(200, 15), Width = 200 };
			grdLinked = new UltraGrid { Dock = DockStyle.Fill };
			grdBQUnLinked = new UltraGrid { Dock = DockStyle.Left };
			grdQuickBooksUnLinked = new UltraGrid { Dock = DockStyle.Fill };
			ulblBQFileC = new Label { AutoSize = true };
			ulblBQFile = new Label { AutoSize = true };
			ulblQBFile = new Label { AutoSize = true };
			FlowLayoutPanel pnlFiles = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };

			TB.AddTool(new ComboBoxTool("kData"), "Module");
			TB.AddTool(new ButtonTool("kRefresh"), "Refresh");
			TB.AddTool(new ButtonTool("kLink"), "Link");
			TB.AddTool(new ButtonTool("kUnLink"), "UnLink");
			TB.AddTool(new StateButtonTool("kAutoFit"), "Auto Fit");
			TB.AddTool(new ButtonTool("kHelp"), "Help");
			TB.AddTool(new ButtonTool("kSupport"), "Support");
			TB.AddTool(new ButtonTool("kClose"), "Close");
			TB.Tools["kLink"].SharedProps.Enabled = false;
			gbMatch.Controls.Add(chkAOMActive);
			gbAOAUnmatch.Controls.AddRange(new Control[] { chkAOUMActive, chkQBUMActive });
			tabLink.Controls.AddRange(new Control[] { grdLinked, gbMatch, Label1 });
			tabUnLink.Controls.AddRange(new Control[] { grdQuickBooksUnLinked, grdBQUnLinked, gbAOAUnmatch, Label2 });
			tcLinkUnLink.TabPages.AddRange(new TabPage[] { tabLink, tabUnLink });
			pnlFiles.Controls.AddRange(new Control[] { ulblBQFileC, ulblBQFile, ulblQBFile });

			Name = "frmMainQBLink";
			StartPosition = FormStartPosition.Manual;
			Controls.AddRange(new Control[] { tcLinkUnLink, pnlFiles });
			TB.DockWithinContainer = this;
			Load += frmMain_Load;
			Closing += frmMainQBLink_Closing;
			Closed += frmMain_Closed;
			TB.ToolClick += TB_ToolClick;
			tcLinkUnLink.SelectedTabChanged += tcLinkUnLink_SelectedTabChanged;
			chkAOMActive.CheckedChanged += chkAOMActive_CheckedChanged;
			chkAOUMActive.CheckedChanged += chkAOMActive_CheckedChanged;
			chkQBUMActive.CheckedChanged += chkAOMActive_CheckedChanged;
		}
	}
}
