/*
 * Relays the events of one setup manager to the watcher's own subscribers, so they keep their
 * subscriptions when the manager is swapped. The manager is either assigned directly or fetched
 * lazily, on a read of Manager, from the delegate given to the constructor. SetManager detaches
 * all ten handlers from the old manager before attaching them to the new one. Every watcher not
 * created in design mode is listed in a static registry, which lets one watcher find another open
 * on the same project file. Dispose removes the watcher from that registry and detaches it from
 * its manager; a watcher that is never disposed stays referenced by the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using BriraRa.Project;
using BriraRa.Project.General;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace BriraRa.Project.General
{
	/// <summary>
	/// Component for watching for updates to the project database
	/// and forwarding the events of its setup manager.
	/// </summary>
	[ToolboxItem(true)]
	[DebuggerDisplay("{DebuggerDisplayText})")]
	public sealed class ProjectSetupWatcher : IDisposable
	{
		/// <summary>
		/// This list is shared by all instances and holds watchers from construction until Dispose.
		/// </summary>
		private static List<ProjectSetupWatcher> allWatchers 
			= new List<ProjectSetupWatcher>();

		/// <summary>
		/// This is null when the parameterless constructor is used, and then a manager comes only
		/// through the Manager setter.
		/// </summary>
		private Func<ISetupManager> findManager;

        private ISetupManager manager;

		public ProjectSetupWatcher()
		{
			PostInit(false);
		}

		public ProjectSetupWatcher(Func<ISetupManager> findManager, bool designMode)
		{
			this.findManager = findManager;
			PostInit(designMode);
		}

		public event EventHandler<GlobalSettingSavedEventArgs> OnGlobalSettingSaved;

		public event EventHandler<InstallationSettingSavedEventArgs> OnInstallationSettingSaved;
		public event EventHandler<DeletedObjectEventArgs> OnInstallationDeleted;

		public event EventHandler<DeletedObjectEventArgs> OnSensorsDeleted;

		public event EventHandler<StationSettingSavedEventArgs> OnStationSettingSaved;
		public event EventHandler<DeletedObjectEventArgs> OnStationDeleted;
		public event EventHandler<DeletedObjectEventArgs> OnStationLayoutDeleted;

		public event EventHandler OnManagerChanged;
		public event EventHandler OnSetupChanged;
		public event EventHandler OnSetupChanging;
		public event EventHandler<SetupSavedEventArgs> OnSetupSaved;

		public ProjectSetupWatcher FindOtherWatcherUsingDatabase(string fileName)
		{
			foreach (var other in allWatchers)
			{
				// Reading ProjectFile on another watcher may trigger that watcher's lazy manager
				// lookup. Watchers without a manager have a null ProjectFile, so they match a null
				// fileName.
				if(other != this && other.ProjectFile == fileName)
				{
					return other;
				}
			}

			return null;
		}

        public ISetupManager Manager
        {
			get
			{
				// The lookup is retried on every read while no manager is set. It goes through
				// SetManager so the handlers get attached, but OnManagerChanged is not raised on
				// this path.
				if (manager == null && findManager != null)
				{
					var manager = findManager();
					if (manager != null)
					{
						SetManager(manager);
					}
				}
				return manager;
			}
            set
            {
                // Assigning the current manager again does nothing. Assigning null detaches the
                // handlers, and OnManagerChanged fires after the switch in both cases.
                if (value != this.manager)
                {
					SetManager(value);
					if (OnManagerChanged != null)
					{
						OnManagerChanged(this, EventArgs.Empty);
					}
                }
            }
        }

		[Browsable(false)]
		public string ProjectFile
		{
			get
			{
				// Going through Manager rather than the field means this read can trigger the lazy
				// lookup.
				var m = Manager;
				return m != null ? m.ProjectFile : null;
			}
		}

        /// <summary>
        /// Performs application-defined tasks associated with freeing, 
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
			allWatchers.Remove(this);
                
			// Detaching the handlers releases the manager's references to this watcher.
			SetManager(null);
		}

		private void PostInit(bool designMode)
		{
			// Design-mode watchers are kept out of the registry, so FindOtherWatcherUsingDatabase
			// never returns them.
			if(!designMode)
			{
				allWatchers.Add(this);
			}
		}

		private void SetManager(ISetupManager manager_)
		{
			// Unsubscribing before the field is replaced keeps the old manager from calling these
			// handlers afterwards and from holding this watcher through them.
			if (manager != null)
			{
				manager.OnGlobalSettingSaved -= manager_OnGlobalSettingSaved;
				manager.OnInstallationDeleted -= manager_OnInstallationDeleted;
				manager.OnInstallationSettingSaved -= manager_OnInstallationSettingSaved;
				manager.OnSensorsDeleted -= manager_OnSensorsDeleted;
				manager.OnSetupChanged -= manager_OnSetupChanged;
				manager.OnSetupChanging -= manager_OnSetupChanging;
				manager.OnSetupSaved -= manager_OnSetupSaved;
				manager.OnStationDeleted -= manager_OnStationDeleted;
				manager.OnStationLayoutDeleted -= manager_OnStationLayoutDeleted;
				manager.OnStationSettingSaved -= manager_OnStationSettingSaved;
			}

            this.manager = manager_;

			if (manager != null)
			{
				manager.OnGlobalSettingSaved += manager_OnGlobalSettingSaved;
				manager.OnInstallationDeleted += manager_OnInstallationDeleted;
				manager.OnInstallationSettingSaved += manager_OnInstallationSettingSaved;
				manager.OnSensorsDeleted += manager_OnSensorsDeleted;
				manager.OnSetupChanged += manager_OnSetupChanged;
				manager.OnSetupChanging += manager_OnSetupChanging;
				manager.OnSetupSaved += manager_OnSetupSaved;
				manager.OnStationDeleted += manager_OnStationDeleted;
				manager.OnStationLayoutDeleted += manager_OnStationLayoutDeleted;
				manager.OnStationSettingSaved += manager_OnStationSettingSaved;
            }
		}
		
		/// <summary>
		/// Each handler forwards the manager's original sender and args unchanged, and does nothing
		/// when the matching event has no subscribers.
		/// </summary>
		private void manager_OnGlobalSettingSaved(object sender, GlobalSettingSavedEventArgs e)
		{
			if (OnGlobalSettingSaved != null)
			{
				OnGlobalSettingSaved(sender, e);
			}
		}

		private void manager_OnInstallationDeleted(object sender, DeletedObjectEventArgs e)
		{
			if (OnInstallationDeleted != null)
			{
				OnInstallationDeleted(sender, e);
			}
		}

		private void manager_OnInstallationSettingSaved(object sender, InstallationSettingSavedEventArgs e)
		{
			if (OnInstallationSettingSaved != null)
			{
				OnInstallationSettingSaved(sender, e);
			}
		}

		private void manager_OnSensorsDeleted(object sender, DeletedObjectEventArgs e)
		{
			if (OnSensorsDeleted != null)
			{
				OnSensorsDeleted(sender, e);
			}
		}

		private void manager_OnSetupChanged(object sender, EventArgs e)
		{
			if (OnSetupChanged != null)
			{
				OnSetupChanged(sender, e);
			}
		}

		private void manager_OnSetupChanging(object sender, EventArgs e)
		{
			if (OnSetupChanging != null)
			{
				OnSetupChanging(sender, e);
			}
		}

		private void manager_OnSetupSaved(object sender, SetupSavedEventArgs e)
		{
			if (OnSetupSaved != null)
			{
				OnSetupSaved(sender, e);
			}
		}

		private void manager_OnStationDeleted(object sender, DeletedObjectEventArgs e)
		{
			if (OnStationDeleted != null)
			{
				OnStationDeleted(sender, e);
			}
		}

		private void manager_OnStationLayoutDeleted(object sender, DeletedObjectEventArgs e)
		{
			if (OnStationLayoutDeleted != null)
			{
				OnStationLayoutDeleted(sender, e);
			}
		}

		private void manager_OnStationSettingSaved(object sender, StationSettingSavedEventArgs e)
		{
			if (OnStationSettingSaved != null)
			{
				OnStationSettingSaved(sender, e);
			}
		}
	}
}
