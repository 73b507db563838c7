/*
 * Options dialog: one tab per options page, the page's panel created by CreatePanel(tab key) when
 * the tab is first shown. OK applies every created panel's changes and closes only when none of
 * them is left modified (a panel refusing its changes is brought to view).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.Context;
using Infragistics.Win.UltraWinTabControl;

namespace BriraRa.Common.Options
{
	public class FormOptionsBase : Form
	{
		protected UltraTabControl ultraTabControlMain;
		protected HelpProvider helpProvider;
		private readonly List<BaseOptionsPanel> panels = new List<BaseOptionsPanel>();
		private string pendingTab;

		public FormOptionsBase()
		{
			this.ultraTabControlMain = new UltraTabControl();
			this.helpProvider = new HelpProvider();
			var buttonOK = new Button { Text = "OK" };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(4) };
			panelButtons.Controls.Add(buttonCancel);
			panelButtons.Controls.Add(buttonOK);
			this.ultraTabControlMain.Dock = DockStyle.Fill;
			this.ultraTabControlMain.Name = "ultraTabControlMain";
			this.ultraTabControlMain.SelectedTabChanged += ultraTabControlMain_SelectedTabChanged;
			buttonOK.Click += buttonOK_Click;
			this.Controls.Add(this.ultraTabControlMain);
			this.Controls.Add(panelButtons);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(640, 520);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Key of the selected options page.
		/// </summary>
		public string SelectedTab
		{
			get
			{
				var tab = this.ultraTabControlMain.SelectedTab;
				return tab != null ? tab.Key : pendingTab;
			}
			set
			{
				pendingTab = value;
				if (value != null && this.ultraTabControlMain.Tabs.Exists(value))
				{
					this.ultraTabControlMain.SelectedTab = this.ultraTabControlMain.Tabs[value];
				}
			}
		}

		/// <summary>
		/// Shows the application's options dialog at the given page.
		/// </summary>
		public static bool ShowApplicationOptions(Form parentForm, string target)
		{
			return AppContextBase.Default.DisplaysToolsOptions(parentForm, target);
		}

		/// <summary>
		/// Creates the panel of the page with the given key (null when there is none).
		/// </summary>
		protected virtual BaseOptionsPanel CreatePanel(string key)
		{
			return null;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SelectedTab = pendingTab;
			ShowPanel(this.ultraTabControlMain.SelectedTab);
		}

		private void ShowPanel(UltraTab tab)
		{
			if (tab == null || tab.TabPage == null || tab.TabPage.Controls.Count > 0)
				return;
			var panel = CreatePanel(tab.Key);
			if (panel != null)
			{
				panel.Dock = DockStyle.Fill;
				tab.TabPage.Controls.Add(panel);
				panels.Add(panel);
			}
		}

		private void EnsurePanelVisible(BaseOptionsPanel panel)
		{
			foreach (UltraTab tab in this.ultraTabControlMain.Tabs)
			{
				if (tab.TabPage != null && tab.TabPage.Contains(panel))
				{
					this.ultraTabControlMain.SelectedTab = tab;
				}
			}
		}

		private void ultraTabControlMain_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			ShowPanel(e.Tab);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			foreach (var panel in panels)
			{
				panel.ApplyChanges(EnsurePanelVisible);
				if (panel.IsModified)
				{
					EnsurePanelVisible(panel);
					return;
				}
			}
			// set only here: under Mono a dialog result set by the button closes the dialog whatever the handler does
			this.DialogResult = DialogResult.OK;
		}
	}
}
