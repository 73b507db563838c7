/*
 * Exposes a UnitManager as a designer-friendly component and combines bursts of manager property
 * changes. While AutoDetectChanges is on, each PropertyChanged enables a WinForms timer, and its
 * Tick calls UpdateFromSettings once, so several changes arriving before the tick cause a single
 * update. Both constructors create the manager after InitializeComponent, and the unit events are
 * forwarded straight to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms.Units
{
	[DefaultEvent("OnUnitChanged")]
	public class UnitComponent : Component
	{
		private Common.Units.UnitManager manager;

		public UnitComponent()
		{
			InitializeComponent();

			PostInit();
		}

		public UnitComponent(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			PostInit();
		}
		
		[DefaultValue(false)]
		public bool AutoDetectChanges
		{
			get
			{
				return manager.AutoDetectChanges;
			}
			set
			{
				if (value != manager.AutoDetectChanges)
				{
					if (value)
					{
						// Turning detection on applies settings at once and cancels any pending
						// tick.
						timerCombineUpdates.Enabled = false;
						Manager.UpdateFromSettings();
					}
					Manager.AutoDetectChanges = value;
				}
			}
		}

		[Browsable(false)]
		public Common.Units.UnitManager Manager
		{
			get
			{
				return manager;
			}
		}

		public event EventHandler OnUnitChanged
		{
			add { manager.OnUnitChanged += value; }
			remove { manager.OnUnitChanged -= value; }
		}

		public event EventHandler OnUnitChanging
		{
			add { manager.OnUnitChanging += value; }
			remove { manager.OnUnitChanging -= value; }
		}

		private void manager_PropertyChanged(object sender, EventArgs e)
		{
			if (AutoDetectChanges)
			{
				timerCombineUpdates.Enabled = true;
			}
		}

		private void PostInit()
		{
			manager = new Common.Units.UnitManager();
			manager.PropertyChanged += manager_PropertyChanged;
		}

		private void timerCombineUpdates_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first, so it fires once per burst rather than repeatedly.
			timerCombineUpdates.Enabled = false;
			if (manager.AutoDetectChanges)
			{
				Manager.UpdateFromSettings();
			}
		}

		private void PreDispose()
		{
			if (manager != null)
			{
				// Unhooking removes the manager's reference to this component through the event.
				manager.PropertyChanged -= manager_PropertyChanged;
				manager = null;
			}
			timerCombineUpdates.Enabled = false;
		}

		#region Dispose implementation

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PreDispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerCombineUpdates;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			this.timerCombineUpdates = new System.Windows.Forms.Timer(this.components);
			this.timerCombineUpdates.Tick += new System.EventHandler(this.timerCombineUpdates_Tick);
		}
		#endregion
	}
}
