/*
 * Shows three grids, one of matched records and one each of unmatched records from the app
 * database and from QuickBooks, for one data module chosen in a toolbar combo. The constructor
 * restores window bounds, toolbar dock and auto-fit from registry values under "AO2013", and
 * frmMain_Close writes them back. Load creates the working tables, fills the combo and binds the
 * grids. Refresh maps the combo text to a DataModule, reloads the grids through clsBQQBProcs and
 * reapplies the stored "active only" checkboxes. Link and UnLink hand the selected module and the
 * grids to clsBQQBProcs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic.CompilerServices;

namespace AOQBSmartMatch2013
{
	internal partial class frmMainQBLink : Form
	{
		/// <summary>
		/// The shared form that DefInstance returns; it is rebuilt when null or disposed.
		/// </summary>
		private static frmMainQBLink m_vb6FormDefInstance;
		/// <summary>
		/// True only while DefInstance's getter is constructing a form, so the constructor can
		/// register itself before InitializeComponent runs. Code reached during construction that
		/// reads DefInstance then gets this form instead of building a second one.
		/// </summary>
		private static bool m_InitializingDefInstance;
		/// <summary>
		/// The module now shown. Load sets it to Activity and subRefreshGrids replaces it. It is
		/// passed to the data, link and unlink routines.
		/// </summary>
		private mdlDecl.DataModule dmSelected;
		/// <summary>
		/// Stays true until frmMain_Load finishes. While true, chkAOMActive_CheckedChanged does not
		/// write checkbox states to the database.
		/// </summary>
		private bool blnIsLoading = true;

		public frmMainQBLink()
		{
			// A form created with new directly, not through DefInstance, is not registered as the
			// shared instance.
			if (m_InitializingDefInstance)
			{
				m_vb6FormDefInstance = this;
			}
			InitializeComponent();
			// Must follow InitializeComponent, because it uses the toolbar, tabs, grids and labels
			// created there.
			subInitializeForm();
		}

		public static frmMainQBLink DefInstance
		{
			get
			{
				// A closed, disposed form is replaced, so a caller after closing gets a fresh
				// form.
				if (frmMainQBLink.m_vb6FormDefInstance == null || frmMainQBLink.m_vb6FormDefInstance.IsDisposed)
				{
					frmMainQBLink.m_InitializingDefInstance = true;
					frmMainQBLink.m_vb6FormDefInstance = new frmMainQBLink();
					frmMainQBLink.m_InitializingDefInstance = false;
				}
				return frmMainQBLink.m_vb6FormDefInstance;
			}
			set
			{
				// Assigning null makes the next get build a new form.
				frmMainQBLink.m_vb6FormDefInstance = value;
			}
		}

		private void subInitializeForm()
		{
			TB.ToolbarSettings.CaptionPlacement = TextPlacement.RightOfImage;
			// "2" is the value frmMain_Closed stores for a maximized window. Any other value,
			// including the default "0", restores explicit bounds.
			if (Operators.ConditionalCompareObjectEqual(clsProcs.funGetRegValue("AO2013", Name, "State", "0"), "2", false))
			{
				WindowState = FormWindowState.Maximized;
			}
			else
			{
				// With nothing stored this is SetBounds(0, 0, 750, 550).
				SetBounds(Conversions.ToInteger(clsProcs.funGetRegValue("AO2013", Name, "Left", "0")), Conversions.ToInteger(clsProcs.funGetRegValue("AO2013", Name, "Top", "0")), Conversions.ToInteger(clsProcs.funGetRegValue("AO2013", Name, "Width", "750")), Conversions.ToInteger(clsProcs.funGetRegValue("AO2013", Name, "Height", "550")));
			}
			Application.DoEvents();
			// Only the exact text "Bottom" moves the toolbar. Any other value leaves its designer
			// position.
			if (Operators.ConditionalCompareObjectEqual(clsProcs.funGetRegValue("AO2013", Name, "DockedPosition", "Top"), "Bottom", false))
			{
				TB.Toolbars[0].DockedPosition = DockedPosition.Bottom;
			}
			((StateButtonTool)TB.Tools["kAutoFit"]).Checked = Conversions.ToBoolean(clsProcs.funGetRegValue("AO2013", Name, "kAutoFit", Conversions.ToString(true)));
			clsProcs.subSetTabs(tcLinkUnLink);
			// Runs after kAutoFit's checked state was restored from the registry, because
			// subAutoFitColumns reads that state.
			subSetGridLayout();
			subSetLabelColor();
			Label1.Text = "Matched " + mdlMain.gs_AppName + " and QuickBooks records";
			ulblBQFileC.Text = mdlMain.gs_AppName + " File:";
			Label2.Text = "Unmatched " + mdlMain.gs_AppName + " records ";
			Text = mdlMain.gs_AppName + " <---> QuickBooks  Smart Match";
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			ulblQBFile.Text = QBVars.QB.SessionManager.GetCurrentCompanyFileName();
			ulblBQFile.Text = mdlDecl.Global.Database;
			// If table creation fails the form closes at once. The grids stay unbound and
			// blnIsLoading stays true.
			if (!clsBQQBProcs.funCreateTables())
			{
				Close();
				return;
			}
			// subRefreshGrids matches these exact texts to DataModule values, so a renamed entry
			// must be renamed there too.
			ComboBoxTool comboBoxTool = (ComboBoxTool)TB.Tools["kData"];
			ValueListItemsCollection valueListItems = comboBoxTool.ValueList.ValueListItems;
			valueListItems.Add("Job Codes");
			valueListItems.Add("Account Codes");
			valueListItems.Add("Employees");
			valueListItems.Add("Clients");
			valueListItems.Add("Vendors");
			valueListItems.Add("Projects");
			valueListItems.Add("Time records");
			valueListItems.Add("Invoices");
			valueListItems.Add("Payments");
			// "Job Codes" agrees with the Activity module and the Activity tables bound below.
			comboBoxTool.Text = "Job Codes";
			dmSelected = mdlDecl.DataModule.Activity;
			grdLinked.DataSource = mdlDecl.LinkedTables.Activity;
			grdBQUnLinked.DataSource = mdlDecl.AOTables.Activity;
			grdQuickBooksUnLinked.DataSource = mdlDecl.QBTables.Activity;
			blnIsLoading = false;
		}

		private void frmMain_Closed(object sender, EventArgs e)
		{
			// The cursor is restored at the end of this handler.
			Cursor.Current = Cursors.WaitCursor;
			// A minimized window is restored first so that its normal bounds are stored, not its
			// minimized ones.
			if (WindowState == FormWindowState.Minimized)
			{
				WindowState = FormWindowState.Normal;
			}
			string appName;
			string formName;
			string key;
			object regValue;
			// A maximized window stores only State "2", which keeps the last normal bounds in the
			// registry for the next restore.
			if (WindowState != FormWindowState.Maximized)
			{
				appName = "AO2013";
				formName = Name;
				key = "Top";
				regValue = Top;
				// Each argument is passed by ref, so after each call the value and the name are
				// copied back onto the form. The same pattern repeats for every key.
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Top = Conversions.ToInteger(regValue);
				Name = formName;
				appName = "AO2013";
				formName = Name;
				key = "Height";
				regValue = Height;
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Height = Conversions.ToInteger(regValue);
				Name = formName;
				appName = "AO2013";
				formName = Name;
				key = "Width";
				regValue = Width;
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Width = Conversions.ToInteger(regValue);
				Name = formName;
				appName = "AO2013";
				formName = Name;
				key = "Left";
				regValue = Left;
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Left = Conversions.ToInteger(regValue);
				Name = formName;
				appName = "AO2013";
				formName = Name;
				key = "State";
				// Any State other than "2" makes the next start apply the stored bounds.
				regValue = "0";
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Name = formName;
			}
			else if (WindowState == FormWindowState.Maximized)
			{
				appName = "AO2013";
				formName = Name;
				key = "State";
				regValue = "2";
				clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
				Name = formName;
			}
			appName = "AO2013";
			formName = Name;
			key = "DockedPosition";
			UltraToolbar ultraToolbar = TB.Toolbars[0];
			// subSetRegValue stores the docked position by name, the text "Bottom" that load checks.
			regValue = ultraToolbar.DockedPosition;
			clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
			ultraToolbar.DockedPosition = (DockedPosition)Conversions.ToInteger(regValue);
			Name = formName;
			appName = "AO2013";
			formName = Name;
			key = "kAutoFit";
			StateButtonTool stateButtonTool = (StateButtonTool)TB.Tools["kAutoFit"];
			regValue = stateButtonTool.Checked;
			clsProcs.subSetRegValue(ref appName, ref formName, ref key, ref regValue);
			stateButtonTool.Checked = Conversions.ToBoolean(regValue);
			Name = formName;
			Cursor.Current = Cursors.Default;
		}

		private void tcLinkUnLink_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			// Tab keys are compared case-sensitively. The Link tab enables only UnLink, and the
			// UnLink tab enables only Link and resizes its grid. Any other key changes nothing.
			string key = tcLinkUnLink.SelectedTab.Key;
			if (Operators.CompareString(key, "Link", false) == 0)
			{
				UltraToolbarsManager tb = TB;
				tb.Tools["kLink"].SharedProps.Enabled = false;
				tb.Tools["kUnLink"].SharedProps.Enabled = true;
				return;
			}
			if (Operators.CompareString(key, "UnLink", false) == 0)
			{
				UltraToolbarsManager tb2 = TB;
				tb2.Tools["kLink"].SharedProps.Enabled = true;
				tb2.Tools["kUnLink"].SharedProps.Enabled = false;
				subResizeGrids();
			}
		}

		private void TB_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Tool keys are compared case-sensitively, and unknown keys are ignored.
			string key = e.Tool.Key;
			if (Operators.CompareString(key, "kSupport", false) == 0)
			{
				// A failure to open the support page is swallowed. The error is recorded and then
				// cleared at once.
				try
				{
					Process.Start(new ProcessStartInfo("http://www.vendor-support.example/support.htm"));
				}
				catch (Exception exception)
				{
					ProjectData.SetProjectError(exception);
					ProjectData.ClearProjectError();
				}
				return;
			}
			if (Operators.CompareString(key, "kAutoFit", false) == 0)
			{
				// Reapplies auto-fit to all three grids from the button's current checked state.
				subAutoFitColumns();
				return;
			}
			if (Operators.CompareString(key, "kHelp", false) == 0)
			{
				// Unlike kSupport, an exception from starting help is not caught here.
				Process.Start(mdlMain.gs_HelpURL);
				return;
			}
			if (Operators.CompareString(key, "kLink", false) == 0)
			{
				// The grids are passed by reference, so the form keeps whatever
				// grid instances the link routine leaves in them.
				clsBQQBProcs.funLink(dmSelected, ref grdLinked, ref grdBQUnLinked, ref grdQuickBooksUnLinked);
				return;
			}
			if (Operators.CompareString(key, "kUnLink", false) == 0)
			{
				clsBQQBProcs.funUnLink(dmSelected, ref grdLinked, ref grdBQUnLinked, ref grdQuickBooksUnLinked);
				return;
			}
			if (Operators.CompareString(key, "kRefresh", false) == 0)
			{
				subRefreshGrids();
				return;
			}
			if (Operators.CompareString(key, "kClose", false) == 0)
			{
				Close();
			}
		}

		private void subAutoFitColumns()
		{
			// When checked, columns are stretched to the grid width. When unchecked,
			// AutoFitStyle.None lets the columns keep their own widths.
			if (((StateButtonTool)TB.Tools["kAutoFit"]).Checked)
			{
				grdLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
				grdBQUnLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
				grdQuickBooksUnLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
				return;
			}
			grdLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
			grdBQUnLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
			grdQuickBooksUnLinked.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
		}

		private void subRefreshGrids()
		{
			UltraToolbarsManager tb = TB;
			// Refresh and the module combo are disabled while data loads, so no second refresh or
			// module change starts before they are re-enabled at the end.
			tb.Tools["kRefresh"].SharedProps.Enabled = false;
			tb.Tools["kData"].SharedProps.Enabled = false;
			// The trimmed text picks the module, for example "Account Codes" gives Expense and
			// "Time records" gives TimeEntry. Text matching no entry keeps the previous module.
			string moduleText = (TB.Tools["kData"] as ComboBoxTool).Text.Trim();
			if (Operators.CompareString(moduleText, "Job Codes", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Activity;
			}
			else if (Operators.CompareString(moduleText, "Account Codes", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Expense;
			}
			else if (Operators.CompareString(moduleText, "Employees", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Employee;
			}
			else if (Operators.CompareString(moduleText, "Clients", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Client;
			}
			else if (Operators.CompareString(moduleText, "Vendors", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Vendor;
			}
			else if (Operators.CompareString(moduleText, "Projects", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Project;
			}
			else if (Operators.CompareString(moduleText, "Time records", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.TimeEntry;
			}
			else if (Operators.CompareString(moduleText, "Invoices", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Invoice;
			}
			else if (Operators.CompareString(moduleText, "Payments", false) == 0)
			{
				dmSelected = mdlDecl.DataModule.Payment;
			}
			clsBQQBProcs.funGetData(dmSelected, ref grdLinked, ref grdBQUnLinked, ref grdQuickBooksUnLinked);
			bool activeOnly;
			// Only the checkboxes in visible group boxes are restored. Each is read under the
			// module text with the key checkbox name plus "_ACTIVE", defaulting to "False"; for
			// "Clients" the key is chkAOUMActive_ACTIVE.
			if (gbMatch.Visible)
			{
				activeOnly = Conversions.ToBoolean(clsProcs.funGetDbValue((TB.Tools["kData"] as ComboBoxTool).Text.Trim(), "chkAOMActive_ACTIVE", "", Conversions.ToString(false)));
				chkAOMActive.Checked = activeOnly;
				// The handler is called directly because setting Checked to its current value
				// raises no CheckedChanged. The filter must still be applied to the freshly loaded
				// table.
				chkAOMActive_CheckedChanged(chkAOMActive, null);
			}
			if (gbAOAUnmatch.Visible)
			{
				activeOnly = Conversions.ToBoolean(clsProcs.funGetDbValue((TB.Tools["kData"] as ComboBoxTool).Text.Trim(), "chkAOUMActive_ACTIVE", "", Conversions.ToString(false)));
				chkAOUMActive.Checked = activeOnly;
				chkAOMActive_CheckedChanged(chkAOUMActive, null);
				activeOnly = Conversions.ToBoolean(clsProcs.funGetDbValue((TB.Tools["kData"] as ComboBoxTool).Text.Trim(), "chkQBUMActive_ACTIVE", "", Conversions.ToString(false)));
				chkQBUMActive.Checked = activeOnly;
				chkAOMActive_CheckedChanged(chkQBUMActive, null);
			}
			UltraToolbarsManager tb2 = TB;
			tb2.Tools["kRefresh"].SharedProps.Enabled = true;
			tb2.Tools["kData"].SharedProps.Enabled = true;
		}

		private void subSetGridLayout()
		{
			// Grid layout consists only of applying the auto-fit setting.
			subAutoFitColumns();
		}

		private void subSetLabelColor()
		{
			Label1.ForeColor = Color.Navy;
			Label2.ForeColor = Color.Navy;
		}

		/// <summary>Gives each grid of the "UnLink" tab half its width.</summary>
		private void subResizeGrids()
		{
			// Integer division of the parent's client width, so 801 pixels gives 400.
			grdBQUnLinked.Width = grdBQUnLinked.Parent.ClientSize.Width / 2;
		}

		/// <summary>
		/// Shows only the active rows of the box's own grid while it is checked; outside loading the
		/// state is stored under the selected module, where subRefreshGrids reads it.
		/// </summary>
		private void chkAOMActive_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			// chkAOMActive maps to grdLinked and chkAOUMActive to grdBQUnLinked. Any other sender
			// maps to grdQuickBooksUnLinked.
			UltraGrid ultraGrid = (checkBox == chkAOMActive) ? grdLinked : ((checkBox == chkAOUMActive) ? grdBQUnLinked : grdQuickBooksUnLinked);
			// The grid's DataSource must be a DataTable, because the filter is set on its
			// DefaultView.
			DataView dataView = ((DataTable)ultraGrid.DataSource).DefaultView;
			// Before the first refresh the table has no columns to filter on.
			if (dataView.Table.Columns.Contains("Active"))
			{
				// "Active = 1" keeps only rows whose Active column is 1, and an empty filter shows
				// every row.
				dataView.RowFilter = checkBox.Checked ? "Active = 1" : "";
			}
			if (!blnIsLoading)
			{
				// Stored under the module text with the same key that subRefreshGrids reads back.
				clsProcs.subSetDbValue((TB.Tools["kData"] as ComboBoxTool).Text.Trim(), checkBox.Name + "_ACTIVE", "", Conversions.ToString(checkBox.Checked));
			}
		}

		private void frmMainQBLink_Closing(object sender, CancelEventArgs e)
		{
			// Disconnects the QuickBooks session and then the app database as the form closes.
			clsLink.funDisConnectQB();
			clsLink.funDisConnectBQ();
		}
	}
}
