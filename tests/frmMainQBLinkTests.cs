/*
 * Drives the form through its toolbar, tabs and check boxes on sample data. The tests then check
 * grid row counts, QBLink rows, which of Link and UnLink is enabled, and the active-only filters
 * that each module keeps. Bounds, toolbar position and Auto Fit are checked once more after the
 * form is closed and opened again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AOQBSmartMatch2013;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Xunit;

// Each test opens the real form on a new AO database, as mdlMain.Main does, with no stored settings.
public class frmMainQBLinkTests : IDisposable
{
	/// <summary>
	/// The stubs folder lies four levels above the build output folder and holds ao.sql and
	/// company.xml.
	/// </summary>
	static readonly string strStubs = AppDomain.CurrentDomain.BaseDirectory + "/../../../../stubs/";
	readonly string strDb = Path.GetTempFileName();
	frmMainQBLink frm;

	public frmMainQBLinkTests()
	{
		// Clears the stored settings so each test starts from defaults; DeleteSetting throws
		// ArgumentException when the section does not exist.
		try { Interaction.DeleteSetting("AO2013"); } catch (ArgumentException) { }
		mdlDecl.Global.Database = strDb;
		subOpen();
		// Runs after subOpen because funCommand uses the connection that funConnectBQ opens.
		clsLink.funCommand(File.ReadAllText(strStubs + "ao.sql")).ExecuteNonQuery();
	}

	void subOpen()
	{
		Assert.True(clsLink.funConnectBQ() && clsLink.funConnectQB(strStubs + "company.xml"));
		frm = frmMainQBLink.DefInstance;
		frm.Show();
		// Lets the form's Load and other queued messages run before anything is asserted.
		Application.DoEvents();
	}

	void subClick(string strKey)
	{
		// Items are found by Name, which ToolBase sets to the tool's key.
		frm.TB.Toolbars[0].Items[strKey].PerformClick();
		Application.DoEvents();
	}

	void subRefresh(string strModule)
	{
		((ComboBoxTool)frm.TB.Tools["kData"]).Text = strModule;
		subClick("kRefresh");
	}

	int[] funCounts() => new[] { frm.grdLinked.Rows.Count, frm.grdBQUnLinked.Rows.Count, frm.grdQuickBooksUnLinked.Rows.Count };

	public void Dispose()
	{
		frm.Close();
		File.Delete(strDb);
	}

	[Fact]
	public void RefreshLinkAndUnLinkMoveAClientPairBetweenTheGrids()
	{
		subRefresh("Clients");
		// With no links: 0 matched rows, 3 AO clients and 3 QuickBooks customers.
		Assert.Equal(new[] { 0, 3, 3 }, funCounts());
		frm.tcLinkUnLink.SelectedIndex = 1;
		frm.grdBQUnLinked.CurrentCell = frm.grdBQUnLinked.Rows[0].Cells[0];
		// Pairs the first AO row with the second QuickBooks row, which the asserts below expect to
		// be Acme and Birch Homes.
		frm.grdQuickBooksUnLinked.CurrentCell = frm.grdQuickBooksUnLinked.Rows[1].Cells[0];
		subClick("kLink");
		Assert.Equal(new[] { 1, 2, 2 }, funCounts());
		Assert.Equal("Acme", frm.grdLinked.Rows[0].Cells["Name"].Value);
		Assert.Equal("Birch Homes", frm.grdLinked.Rows[0].Cells["QBName"].Value);
		// SQLite gives COUNT(*) as a long, hence 1L.
		Assert.Equal(1L, clsLink.funCommand("SELECT COUNT(*) FROM QBLink WHERE Module = 'Client'").ExecuteScalar());
		frm.tcLinkUnLink.SelectedIndex = 0;
		// UnLink acts on the matched grid's current row, so the counts return to 0, 3, 3.
		subClick("kUnLink");
		Assert.Equal(new[] { 0, 3, 3 }, funCounts());
	}

	[Fact]
	public void ActiveOnlyHidesInactiveRowsPerModuleAndTabsEnableLinkOrUnLink()
	{
		frm.tcLinkUnLink.SelectedIndex = 1;
		Assert.True(frm.TB.Tools["kLink"].SharedProps.Enabled);
		Assert.False(frm.TB.Tools["kUnLink"].SharedProps.Enabled);
		Assert.Equal(frm.grdBQUnLinked.Parent.ClientSize.Width / 2, frm.grdBQUnLinked.Width);
		subRefresh("Clients");
		frm.chkAOUMActive.Checked = true;
		frm.chkQBUMActive.Checked = true;
		// One inactive row on each side is hidden, so 3 becomes 2 in both grids.
		Assert.Equal(new[] { 0, 2, 2 }, funCounts());
		subRefresh("Vendors");
		// Vendors shows its own unchecked boxes, and going back to Clients brings its checked ones
		// back.
		Assert.False(frm.chkAOUMActive.Checked || frm.chkQBUMActive.Checked);
		subRefresh("Clients");
		Assert.True(frm.chkAOUMActive.Checked && frm.chkQBUMActive.Checked);
		Assert.Equal(new[] { 0, 2, 2 }, funCounts());
		frm.chkAOUMActive.Checked = frm.chkQBUMActive.Checked = false;
		Assert.Equal(new[] { 0, 3, 3 }, funCounts());
		frm.tcLinkUnLink.SelectedIndex = 0;
		Assert.False(frm.TB.Tools["kLink"].SharedProps.Enabled);
		Assert.True(frm.TB.Tools["kUnLink"].SharedProps.Enabled);
	}

	[Fact]
	public void CloseAndReopenBringBackBoundsToolbarAndAutoFit()
	{
		// With no stored settings, the first opening uses the default bounds and column fill.
		Assert.Equal(new Rectangle(0, 0, 750, 550), frm.Bounds);
		Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, frm.grdLinked.AutoSizeColumnsMode);
		subClick("kAutoFit");
		Assert.Equal(DataGridViewAutoSizeColumnsMode.None, frm.grdQuickBooksUnLinked.AutoSizeColumnsMode);
		frm.SetBounds(20, 30, 640, 480);
		frm.TB.Toolbars[0].DockedPosition = DockedPosition.Bottom;
		// Closing stores the settings that subOpen's new form reads back.
		subClick("kClose");
		subOpen();
		Assert.Equal(new Rectangle(20, 30, 640, 480), frm.Bounds);
		Assert.Equal(DockedPosition.Bottom, frm.TB.Toolbars[0].DockedPosition);
		// Auto Fit starts on, so the one click turned it off, and reopening keeps it off.
		Assert.False(((StateButtonTool)frm.TB.Tools["kAutoFit"]).Checked);
		Assert.Equal(DataGridViewAutoSizeColumnsMode.None, frm.grdBQUnLinked.AutoSizeColumnsMode);
	}
}
