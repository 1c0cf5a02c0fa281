// Stand-in for the Infragistics WinForms controls, which no package registry serves: only the
// members this program calls, built on the plain WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum TextPlacement { RightOfImage }

	public class ValueList
	{
		public ValueListItemsCollection ValueListItems;
	}

	public class ValueListItemsCollection
	{
		private readonly ComboBox.ObjectCollection colItems;

		internal ValueListItemsCollection(ComboBox.ObjectCollection items)
		{
			colItems = items;
		}

		public void Add(object dataValue)
		{
			colItems.Add(dataValue);
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom }

	public class UltraToolbar : ToolStrip
	{
		public DockedPosition DockedPosition
		{
			get { return Dock == DockStyle.Bottom ? DockedPosition.Bottom : DockedPosition.Top; }
			set { Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top; }
		}
	}

	public class ToolbarSettings
	{
		public TextPlacement CaptionPlacement;
	}

	public class SharedProps
	{
		private readonly ToolStripItem tsiItem;

		internal SharedProps(ToolStripItem item)
		{
			tsiItem = item;
		}

		public bool Enabled
		{
			get { return tsiItem.Enabled; }
			set { tsiItem.Enabled = value; }
		}

		public string Caption
		{
			set { tsiItem.Text = value; }
		}
	}

	public abstract class ToolBase
	{
		public readonly string Key;
		public readonly SharedProps SharedProps;
		internal readonly ToolStripItem Item;

		protected ToolBase(string key, ToolStripItem item)
		{
			Key = key;
			Item = item;
			item.Name = key;
			SharedProps = new SharedProps(item);
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key, new ToolStripButton()) { }
	}

	/// <summary>A toggle: a click flips Checked before ToolClick is raised.</summary>
	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key) : base(key, new ToolStripButton { CheckOnClick = true }) { }

		public bool Checked
		{
			get { return ((ToolStripButton)Item).Checked; }
			set { ((ToolStripButton)Item).Checked = value; }
		}
	}

	public class ComboBoxTool : ToolBase
	{
		public readonly ValueList ValueList = new ValueList();

		public ComboBoxTool(string key) : base(key, new ToolStripComboBox())
		{
			ValueList.ValueListItems = new ValueListItemsCollection(((ToolStripComboBox)Item).Items);
		}

		public string Text
		{
			get { return Item.Text; }
			set { Item.Text = value; }
		}
	}

	public class ToolClickEventArgs : EventArgs
	{
		public readonly ToolBase Tool;

		public ToolClickEventArgs(ToolBase tool)
		{
			Tool = tool;
		}
	}

	public class UltraToolbarsManager : Component
	{
		public readonly List<UltraToolbar> Toolbars = new List<UltraToolbar> { new UltraToolbar() };
		public readonly Dictionary<string, ToolBase> Tools = new Dictionary<string, ToolBase>();
		public readonly ToolbarSettings ToolbarSettings = new ToolbarSettings();
		public event EventHandler<ToolClickEventArgs> ToolClick;

		/// <summary>Puts each tool on the first toolbar with its caption; its click raises ToolClick.</summary>
		public void AddTool(ToolBase tool, string caption)
		{
			Tools.Add(tool.Key, tool);
			tool.SharedProps.Caption = caption;
			Toolbars[0].Items.Add(tool.Item);
			tool.Item.Click += (sender, e) => ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
		}

		public Control DockWithinContainer
		{
			set { value.Controls.Add(Toolbars[0]); }
		}
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTab : TabPage
	{
		public string Key;
	}

	/// <summary>
	/// The real Infragistics arguments carry the new and previous tabs; this stub's carry none, so
	/// handlers can only read SelectedTab.
	/// </summary>
	public class SelectedTabChangedEventArgs : EventArgs { }

	public class UltraTabControl : TabControl
	{
		public event EventHandler<SelectedTabChangedEventArgs> SelectedTabChanged;

		public new UltraTab SelectedTab
		{
			get { return (UltraTab)base.SelectedTab; }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs());
		}
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum AutoFitStyle { None, ResizeAllColumns }

	public class UltraGridLayout
	{
		private readonly DataGridView grdGrid;

		internal UltraGridLayout(DataGridView grid)
		{
			grdGrid = grid;
		}

		public AutoFitStyle AutoFitStyle
		{
			set { grdGrid.AutoSizeColumnsMode = value == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
		}
	}

	/// <summary>A read-only grid without a new-row line; ActiveRow is the current row.</summary>
	public class UltraGrid : DataGridView
	{
		public readonly UltraGridLayout DisplayLayout;

		public UltraGrid()
		{
			ReadOnly = true;
			AllowUserToAddRows = false;
			DisplayLayout = new UltraGridLayout(this);
		}

		/// <summary>
		/// The real UltraGrid's ActiveRow is an UltraGridRow; here it is the DataGridView's
		/// CurrentRow.
		/// </summary>
		public DataGridViewRow ActiveRow
		{
			get { return CurrentRow; }
		}
	}
}
