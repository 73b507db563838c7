// Stand-in for the Infragistics library (not served by any registry): group box, label, picture
// box, tab control, calendar info and formatted link label types the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularSolid, RectangularInset, RoundedEdge, Etched, Rounded, RectangularDouble, RoundedRectangle, HeaderSolid, HeaderDouble, HeaderEtched }
	public enum GroupBoxViewStyle { Default, Office2000, Office2003, XP, Office2007, VisualStudio2005 }
	public enum GroupBoxHeaderPosition { Default, TopInsideBorder, TopOnBorder, TopOutsideBorder }

	/// <summary>Group box showing its text as a header.</summary>
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		/// <summary>
		/// BorderStyle, ViewStyle, HeaderPosition and the three appearances below are only stored
		/// in this stub and change nothing on screen, unlike Infragistics, which draws the box by
		/// them.
		/// </summary>
		public GroupBoxBorderStyle BorderStyle { get; set; }
		public GroupBoxViewStyle ViewStyle { get; set; }
		public GroupBoxHeaderPosition HeaderPosition { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public Infragistics.Win.Appearance ContentAreaAppearance { get; set; }
		public Infragistics.Win.Appearance HeaderAppearance { get; set; }
		public bool UseAppStyling { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>Label whose appearance colors are applied.</summary>
	public class UltraLabel : Label, ISupportInitialize
	{
		private Infragistics.Win.Appearance appearance;
		public Infragistics.Win.Appearance Appearance
		{
			get { return appearance; }
			set
			{
				appearance = value;
				// Only the fore and back colors are copied, once, when the appearance is assigned;
				// later changes to that Appearance object are not picked up here, unlike
				// Infragistics, where the label follows them.
				if (value != null && value.HasForeColor) ForeColor = value.ForeColor;
				if (value != null && value.HasBackColor) BackColor = value.BackColor;
			}
		}
		public bool UseAppStyling { get; set; }
		public bool WrapText { get; set; }
		public UIElementBorderStyle BorderStyleOuter { get; set; }
		public Size ImageSize { get; set; }
		/// <summary>Space between the border and the text, as width (left and right) and height (top and bottom).</summary>
		public new Size Padding
		{
			get { return new Size(base.Padding.Left, base.Padding.Top); }
			set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
		}
		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraPictureBox : PictureBox
	{
		public UltraPictureBox() { SizeMode = PictureBoxSizeMode.CenterImage; }
		public Color BorderShadowColor { get; set; }
		public bool UseAppStyling { get; set; }
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>Calendar rules for week computations.</summary>
	public class UltraCalendarInfo : Component
	{
		public DayOfWeek FirstDayOfWeek { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

		public DateTime GetDateForFirstDayOfWeek(DateTime date)
		{
			int diff = ((int)date.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
			return date.Date.AddDays(-diff);
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	public class LinkClickedEventArgs : EventArgs
	{
		public LinkClickedEventArgs(string linkText, object context) { LinkText = linkText; Context = context; OpenLink = true; }
		public string LinkText { get; private set; }
		public object Context { get; private set; }
		public bool OpenLink { get; set; }
	}
	public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
	public enum UnderlineLink { Always, Never, WhenHovered, Both }

	/// <summary>Editor of formatted-text cells: raises LinkClicked when a link of a cell is clicked.</summary>
	public class FormattedLinkEditor
	{
		public UnderlineLink UnderlineLinks { get; set; }
		public event LinkClickedEventHandler LinkClicked;
		internal void OnLinkClicked(LinkClickedEventArgs e) { if (LinkClicked != null) LinkClicked(this, e); }
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>One tab: its key, text and page.</summary>
	public class UltraTab : KeyedSubObjectBase
	{
		private string text;
		internal UltraTabControl Owner { get; set; }
		internal TabPage Page { get; set; }
		public UltraTabPageControl TabPage { get; set; }
		public string Text { get { return text; } set { text = value; if (Page != null) Page.Text = value; } }
		/// <summary>
		/// Visible, Enabled and Appearance are only stored in this stub: a hidden or disabled tab
		/// still gets a page that can be shown and picked, unlike Infragistics, which hides or
		/// disables the tab.
		/// </summary>
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public string ToolTipText { get; set; }
		public string ForceApplyResources { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }
		public bool Selected { get { return Owner != null && Owner.SelectedTab == this; } set { if (value && Owner != null) Owner.SelectedTab = this; } }
	}

	/// <summary>The panel holding a tab's controls.</summary>
	public class UltraTabPageControl : Panel
	{
		public UltraTab Tab { get; internal set; }
	}

	public class UltraTabsCollection : KeyedList<UltraTab>
	{
		private readonly UltraTabControl owner;
		internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
		public override int Add(UltraTab tab) { tab.Owner = owner; int i = base.Add(tab); owner.ShowTabs(); return i; }
		public UltraTab Add(string key, string text) { var t = new UltraTab { Key = key, Text = text }; Add(t); return t; }
		public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) Add(t); }
	}

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
		public UltraTab PreviousSelectedTab { get; private set; }
		public UltraTab Tab { get; private set; }
	}
	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class Margins { public bool ForceSerialization { get; set; } }

	/// <summary>Tab control: its tabs shown as the pages of a TabControl, each page holding the tab's page control.</summary>
	public class UltraTabControl : Control, ISupportInitialize
	{
		private readonly TabControl tabControl;
		private int initCount;
		private UltraTab selected;

		public UltraTabControl()
		{
			Tabs = new UltraTabsCollection(this);
			TabPageMargins = new Margins();
			tabControl = new TabControl { Dock = DockStyle.Fill };
			tabControl.SelectedIndexChanged += (s, e) =>
			{
				var page = tabControl.SelectedTab;
				foreach (var t in Tabs) if (t.Page == page && t != selected) SelectedTab = t;
			};
			Controls.Add(tabControl);
		}

		public UltraTabsCollection Tabs { get; private set; }
		public Margins TabPageMargins { get; private set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public Infragistics.Win.Appearance ClientAreaAppearance { get; set; }
		public bool UseAppStyling { get; set; }
		public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTab SelectedTab
		{
			get { return selected; }
			set
			{
				if (value == selected) return;
				var previous = selected;
				selected = value;
				if (value != null && value.Page != null && tabControl.SelectedTab != value.Page) tabControl.SelectedTab = value.Page;
				if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, value));
			}
		}

		/// <summary>Gives each tab a page showing its page control.</summary>
		internal void ShowTabs()
		{
			if (initCount > 0) return;
			foreach (var tab in Tabs)
			{
				if (tab.Page == null)
				{
					tab.Page = new TabPage(tab.Text ?? tab.Key);
					tabControl.TabPages.Add(tab.Page);
				}
				if (tab.TabPage != null && tab.TabPage.Parent != tab.Page)
				{
					tab.TabPage.Tab = tab;
					tab.TabPage.Dock = DockStyle.Fill;
					tab.TabPage.Parent = tab.Page;
				}
			}
			if (selected == null && Tabs.Count > 0) SelectedTab = Tabs[0];
		}

		public void BeginInit() { initCount++; }
		public void EndInit() { if (initCount > 0 && --initCount == 0) ShowTabs(); }
	}
}
