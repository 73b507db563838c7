/*
 * Works out how a project setup differs from a replacement setup and lets registered targets
 * accept or refuse the result. On first use the original setup is indexed once into a
 * FindSubObjectsVisitor. Each comparison indexes the other setup the same way, matches each kind
 * of sub-object by id and stores a changes object for every id that differs, appears or
 * disappears. Deletion and save events only raise flags, which the public UpdateSetupAndNotify
 * later turns into an empty or reloaded setup before comparing and notifying. Targets are notified
 * in two phases: all must accept before any applies.
 */
using System;
using System.Collections.Generic;
using BriraRa.Project.Context;
using BriraRa.Project.Installation;
using BriraRa.Project.Device;
using BriraRa.Project.Location;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;
using BriraRa.Project.Selection;

namespace BriraRa.Project.General
{
    /// <summary>
    /// Build the setup comparison object needed to notify the changes
    /// to a current project setup.
    /// </summary>
    internal class ProjectSetupComparerBuilder
    {
        /// <summary>
        /// Selection type captured at construction; it is compared against the selection type of
        /// each new setup and against the type of each deleted object.
        /// </summary>
        private ProjectSelectionType originalSelectionType;
        private ProjectSetup originalSetup;
        private ISetupManager setupManager;
        private List<IProjectContextChanges> notificationTargets;

        /// <summary>
        /// Index of the original setup's sub-objects by id, filled once in EnsureInitializationDone
        /// and used as the "before" side of every comparison and event check.
        /// </summary>
        private FindSubObjectsVisitor subObjectsFinder;

        /// <summary>
        /// Set when a difference or a relevant deletion or save is detected;
        /// SetCurrentSetupAndNotify resets it, and the public UpdateSetupAndNotify acts only while
        /// it is true.
        /// </summary>
        private bool anyChange;
        /// <summary>
        /// When true, deletion and save events are dropped. It starts true when there is no setup
        /// or its selection type is None, and is set again once the main object is deleted so later
        /// events no longer add to that outcome.
        /// </summary>
        private bool ignoreChanges;
        /// <summary>
        /// Guards the lazy setup in EnsureInitializationDone so the factories, dictionaries and
        /// original index are built only once.
        /// </summary>
        private bool initializationDone;
        /// <summary>
        /// Set when a deleted object's type matches the original selection type; the public
        /// UpdateSetupAndNotify then replaces the setup with an empty one instead of reloading it.
        /// </summary>
        private bool mainObjectDeleted;

        /// <summary>
        /// Factories that build a changes object from an (original, new) pair; either side may be
        /// null to express an added or a removed object.
        /// </summary>
        private Func<DataloggerDeviceSetup, DataloggerDeviceSetup, DeviceSetupChanges> createDeviceChanges;
        private Func<DataloggerInstallationSetup, DataloggerInstallationSetup, InstallationSetupChanges> createInstallationChanges;
        private Func<StationLayoutSetup, StationLayoutSetup, LayoutSetupChanges> createLayoutChanges;
        private Func<LocationInformation, LocationInformation, LocationSetupChanges> createLocationChanges;
        private Func<DataloggerSensorsSetup, DataloggerSensorsSetup, SensorsSetupChanges> createSensorsChanges;

        /// <summary>
        /// Stays null unless the data selection comparison found a difference.
        /// </summary>
        private MaidDataSelectionChanges modifiedDataSelection;
        /// <summary>
        /// Changes per object id, created in EnsureInitializationDone; entries are added with
        /// Dictionary.Add, so a key must be absent before it is stored.
        /// </summary>
        private Dictionary<uint, DeviceSetupChanges> modifiedDevices;
        private Dictionary<int, InstallationSetupChanges> modifiedInstallations;
        private Dictionary<int, LayoutSetupChanges> modifiedLayouts;
        private Dictionary<int, LocationSetupChanges> modifiedLocations;
        private Dictionary<int, SensorsSetupChanges> modifiedSensors;

        public ProjectSetupComparerBuilder(ProjectSetup projectSetup, ISetupManager setupManager,
            List<IProjectContextChanges> notificationTargets)
        {
            this.originalSetup = projectSetup;
            this.setupManager = setupManager;
            this.notificationTargets = notificationTargets;
            this.subObjectsFinder = new FindSubObjectsVisitor();

            // With no setup, or with selection type None, deletion and save events are ignored
            // from the start.
            if (projectSetup != null)
            {
                this.originalSelectionType = projectSetup.SelectionType;
                this.ignoreChanges = this.originalSelectionType == ProjectSelectionType.None;
            }
            else
            {
                this.originalSelectionType = ProjectSelectionType.None;
                this.ignoreChanges = true;
            }
        }

        /// <summary>
        /// Create a <see cref="SetupCompareHelper"/> for the new setup with
        /// all the changes for the existing setup.
        /// </summary>
        /// <param name="originalSetup">Original setup</param>
        /// <param name="newSetup">New setup</param>
        /// <returns>Comparer containing all changes needed for the new setup.</returns>
        public static SetupCompareHelper CreateSetupCompareHelper(ProjectSetup originalSetup,
            ProjectSetup newSetup)
        {
            // No setup manager and no targets: the builder is used only for its comparison, never
            // to notify or reload.
            ProjectSetupComparerBuilder builder = new ProjectSetupComparerBuilder(originalSetup, null, null);

            // Initialization must run first because FindModifiedObjects reads the factories,
            // dictionaries and original index that it creates.
            builder.EnsureInitializationDone();
            builder.FindModifiedObjects(newSetup);

            return new SetupCompareHelper(originalSetup, newSetup, builder.modifiedDevices,
                builder.modifiedInstallations, builder.modifiedLayouts, builder.modifiedLocations,
                builder.modifiedSensors, builder.modifiedDataSelection);
        }

        /// <summary>
        /// Set the current project setup, notifying all receivers if there are
        /// any changes.
        /// If an exception is thrown, no changes will be applied to the receivers
        /// and the method will continue throwing the same exception.
        /// </summary>
        /// <param name="newSetup">Setup to set</param>
        /// <param name="setupToUpdate">Setup that must be updated, defaults to the current setup.</param>
        public void SetCurrentSetupAndNotify(ProjectSetup newSetup, ref ProjectSetup setupToUpdate)
        {
            // Without targets there is nobody to accept or refuse, so the new setup is taken over
            // directly and nothing is compared.
            if (this.HasNotificationTargets)
            {
                EnsureInitializationDone();

                // Flags are reset so earlier deletion or save events do not leak into this
                // comparison; ignoreChanges is cleared even if the constructor had set it.
                this.anyChange = false;
                this.ignoreChanges = false;
                this.mainObjectDeleted = false;

                // A change of selection type counts as a change even when every sub-object is
                // identical.
                if (newSetup.SelectionType != this.originalSelectionType)
                {
                    this.anyChange = true;
                }

                FindModifiedObjects(newSetup);

                // When nothing differs, no target is called and setupToUpdate keeps its current
                // value.
                if (this.anyChange)
                {
                    UpdateSetupAndNotify(newSetup, ref setupToUpdate);
                }
            }
            else
            {
                setupToUpdate = newSetup;
            }
        }

        /// <summary>
        /// Register a deleted <see cref="DataloggerInstallationSetup"/>.
        /// Used to make the <see cref="ProjectSetupComparerBuilder"/> to
        /// process the event before the backend does.
        /// </summary>
        /// <param name="installationId">Id of the deleted <see cref="DataloggerInstallationSetup"/></param>
        public void AddDeletedInstallation(int installationId)
        {
            // Id 0 is skipped, matching the save checks, which also treat a zero key as invalid.
            if (installationId != 0)
            {
                AddDeletedObject<int, DataloggerInstallationSetup>(installationId,
                    ProjectSelectionType.Installation, this.subObjectsFinder.Installations);
            }
        }

        /// <summary>
        /// Register a deleted <see cref="StationLayoutSetup"/>.
        /// Used to make the <see cref="ProjectSetupComparerBuilder"/> to
        /// process the event before the backend does.
        /// </summary>
        /// <param name="layoutId">Id of the deleted <see cref="StationLayoutSetup"/></param>
        public void AddDeletedLayout(int layoutId)
        {
            if (layoutId != 0)
            {
                AddDeletedObject<int, StationLayoutSetup>(layoutId,
                    ProjectSelectionType.Layout, this.subObjectsFinder.Layouts);
            }
        }

        /// <summary>
        /// Register a deleted <see cref="LocationInformation"/>.
        /// Used to make the <see cref="ProjectSetupComparerBuilder"/> to
        /// process the event before the backend does.
        /// </summary>
        /// <param name="locationId">Id of the deleted <see cref="LocationInformation"/></param>
        public void AddDeletedLocation(int locationId)
        {
            if (locationId != 0)
            {
                AddDeletedObject<int, LocationInformation>(locationId,
                    ProjectSelectionType.Location, this.subObjectsFinder.Locations);
            }
        }

        /// <summary>
        /// Register a deleted <see cref="DataloggerSensorsSetup"/>.
        /// Used to make the <see cref="ProjectSetupComparerBuilder"/> to
        /// process the event before the backend does.
        /// </summary>
        /// <param name="sensorsId">Id of the deleted <see cref="DataloggerSensorsSetup"/></param>
        public void AddDeletedSensors(int sensorsId)
        {
            if (sensorsId != 0)
            {
                AddDeletedObject<int, DataloggerSensorsSetup>(sensorsId,
                    ProjectSelectionType.Sensors, this.subObjectsFinder.Sensors);
            }
        }

        /// <summary>
        /// Register a sent <see cref="ProjectSetup"/> to determine if
        /// it will produce a global change for any possible notification.
        /// </summary>
        /// <param name="setup">Sent setup</param>
        /// <param name="saveType">How the setup was sent</param>
        public void AddSavedSetup(ProjectSetup setup, SetupSaveType saveType)
        {
            // The saved setup is indexed with its own visitor and matched against the original
            // index. The checks run in order and stop at the first hit, so only anyChange is
            // recorded, not which kind of object was affected.
            if (!this.ignoreChanges)
            {
                EnsureInitializationDone();

                FindSubObjectsVisitor saveObjectsFinder = new FindSubObjectsVisitor();

                setup.Accept(saveObjectsFinder);

                if (HaveAffectedDevices(saveType, saveObjectsFinder) ||
                    HaveAffectedLocations(saveType, saveObjectsFinder) ||
                    HaveAffectedLayouts(saveType, saveObjectsFinder) ||
                    HaveAffectedInstallations(saveType, saveObjectsFinder) ||
                    HaveAffectedSensors(saveType, saveObjectsFinder) ||
                    HaveNewRelatedInstallations(saveType, saveObjectsFinder) ||
                    HaveNewRelatedLayouts(saveType, saveObjectsFinder))
                {
                    this.anyChange = true;
                }
            }
        }

        /// <summary>
        /// Acts on the flags gathered by the AddDeleted methods and AddSavedSetup, and does nothing
        /// unless anyChange is set.
        /// </summary>
        public void UpdateSetupAndNotify(ref ProjectSetup setupToUpdate)
        {
            if (this.anyChange)
            {
                // The main object is gone, so the project becomes an empty setup; with targets,
                // every original sub-object is reported as removed before they are notified.
                if (this.mainObjectDeleted)
                {
                    EmptyProjectSetup emptySetup = new EmptyProjectSetup();

                    if (this.HasNotificationTargets)
                    {
                        // Clearing must come before BuildDeletedObjectsChanges, which adds every
                        // original id and needs the dictionaries empty.
                        this.ClearChanges();
                        this.BuildDeletedObjectsChanges();
                        UpdateSetupAndNotify(emptySetup, ref setupToUpdate);
                    }
                    else
                    {
                        setupToUpdate = emptySetup;
                    }
                }
                else
                {
                    // Otherwise the original setup is fetched again through the setup manager, so
                    // saved or deleted sub-objects show up in the comparison; the visitor yields
                    // an EmptyProjectSetup when nothing was fetched.
                    ReloadProjectVisitor reloader = new ReloadProjectVisitor(this.setupManager);

                    this.originalSetup.Accept(reloader);

                    ProjectSetup newSetup = reloader.UpdatedProject;

                    if (this.HasNotificationTargets)
                    {
                        // anyChange is cleared before the fresh comparison, and targets are
                        // notified with its result whether or not it finds differences.
                        this.anyChange = false;
                        this.FindModifiedObjects(newSetup);
                        UpdateSetupAndNotify(newSetup, ref setupToUpdate);
                    }
                    else
                    {
                        setupToUpdate = newSetup;
                    }
                }
            }
        }

        #region Private methods

        #region Function for notifying deleted objects
        private void AddDeletedObject<K, V>(K objectId, ProjectSelectionType objectType,
            IDictionary<K, V> subObjects) where V : class where K : struct
        {
            // A deletion counts only when the id is in the original index. Example: with selection
            // type Installation and installation 7 indexed, AddDeletedInstallation(7) sets
            // anyChange and mainObjectDeleted and blocks later events, while deleting an unindexed
            // id 9 changes nothing.
            if (!this.ignoreChanges)
            {
                EnsureInitializationDone();

                if (subObjects.ContainsKey(objectId))
                {
                    this.anyChange = true;

                    // Only the types are compared, so deleting any indexed object of the selected
                    // type marks the main object as deleted.
                    if (this.originalSelectionType == objectType)
                    {
                        this.mainObjectDeleted = true;
                        this.ignoreChanges = true;
                    }
                }
            }
        }

        private void BuildDeletedObjectsChanges()
        {
            BuildDeletedObjectsChanges(this.subObjectsFinder.Devices, this.modifiedDevices,
                this.createDeviceChanges);

            BuildDeletedObjectsChanges(this.subObjectsFinder.Installations, this.modifiedInstallations,
                this.createInstallationChanges);

            BuildDeletedObjectsChanges(this.subObjectsFinder.Locations, this.modifiedLocations,
                this.createLocationChanges);

            BuildDeletedObjectsChanges(this.subObjectsFinder.Layouts, this.modifiedLayouts,
                this.createLayoutChanges);

            BuildDeletedObjectsChanges(this.subObjectsFinder.Sensors, this.modifiedSensors, this.createSensorsChanges);
        }

        private void BuildDeletedObjectsChanges<K, V, C>(IDictionary<K, V> subObjects,
            IDictionary<K, C> modifiedObjects, Func<V , V, C> createChanges)
            where V : class where C : IAnyChanges
        {
            // Each original sub-object is paired with null, i.e. treated as removed, and only
            // pairs whose changes report AnyChanges are stored.
            foreach (KeyValuePair<K, V> kvp in subObjects)
            {
                var changes = createChanges.Invoke(kvp.Value, null);

                if (changes.AnyChanges)
                {
                    modifiedObjects.Add(kvp.Key, changes);
                    this.anyChange = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Empties the per-kind dictionaries in place and resets anyChange; modifiedDataSelection
        /// is not touched here.
        /// </summary>
        private void ClearChanges()
        {
            this.modifiedDevices.Clear();
            this.modifiedInstallations.Clear();
            this.modifiedLayouts.Clear();
            this.modifiedLocations.Clear();
            this.modifiedSensors.Clear();

            this.anyChange = false;
        }

        /// <summary>
        /// Builds the change factories and dictionaries, then indexes the original setup, and does
        /// so only on the first call.
        /// </summary>
        private void EnsureInitializationDone()
        {
            if (!this.initializationDone)
            {
                this.createDeviceChanges = (a, b) => new DeviceSetupChanges(a, b);
                this.createInstallationChanges = (a, b) => new InstallationSetupChanges(a, b);
                this.createLayoutChanges = (a, b) => new LayoutSetupChanges(a, b);
                this.createLocationChanges = (a, b) => new LocationSetupChanges(a, b);
                this.createSensorsChanges = (a, b) => new SensorsSetupChanges(a, b);

                this.modifiedDevices = new Dictionary<uint, DeviceSetupChanges>();
                this.modifiedInstallations = new Dictionary<int, InstallationSetupChanges>();
                this.modifiedLayouts = new Dictionary<int, LayoutSetupChanges>();
                this.modifiedLocations = new Dictionary<int, LocationSetupChanges>();
                this.modifiedSensors = new Dictionary<int, SensorsSetupChanges>();

                // Without an original setup the index stays empty, so every object of a new setup
                // is reported as added.
                if (this.originalSetup != null)
                {
                    this.originalSetup.Accept(subObjectsFinder);
                }

                this.initializationDone = true;
            }
        }

        /// <summary>
        /// The selection is stored only when it differs, so after an unchanged comparison the field
        /// keeps its previous value.
        /// </summary>
        private void FindModifiedDataSelection(MaidDataFilesProject originalSelection,
            MaidDataFilesProject newSelection)
        {
            MaidDataSelectionChanges selectionChanges =
                new MaidDataSelectionChanges(originalSelection, newSelection);

            if (selectionChanges.AnyChanges)
            {
                this.modifiedDataSelection = selectionChanges;

                this.anyChange = true;
            }
        }

        private void FindModifiedObjects(ProjectSetup newSetup)
        {
            // The new setup is indexed the same way as the original so both sides can be matched
            // by id.
            FindSubObjectsVisitor newSetupObjectsFinder = new FindSubObjectsVisitor();

            newSetup.Accept(newSetupObjectsFinder);

            FindModifiedDataSelection(this.subObjectsFinder.ProjectDataSelection,
                newSetupObjectsFinder.ProjectDataSelection);

            FindModifiedObjects(this.subObjectsFinder.Devices, newSetupObjectsFinder.Devices,
                this.modifiedDevices, this.createDeviceChanges);

            FindModifiedObjects(this.subObjectsFinder.Installations, newSetupObjectsFinder.Installations,
                this.modifiedInstallations, this.createInstallationChanges);

            FindModifiedObjects(this.subObjectsFinder.Locations, newSetupObjectsFinder.Locations,
                this.modifiedLocations, this.createLocationChanges);

            FindModifiedObjects(this.subObjectsFinder.Layouts, newSetupObjectsFinder.Layouts,
                this.modifiedLayouts, this.createLayoutChanges);

            FindModifiedObjects(this.subObjectsFinder.Sensors, newSetupObjectsFinder.Sensors,
                this.modifiedSensors, this.createSensorsChanges);
        }

        private void FindModifiedObjects<K, V, C>(IDictionary<K, V> originalItems,
            IDictionary<K, V> newItems, IDictionary<K, C> allChanges,
            Func<V, V, C> createChanges) where V : class where C : IAnyChanges
        {
            // First pass: each original id is compared with the new object of the same id, or with
            // null when the id is missing, which reports it as removed.
            foreach (KeyValuePair<K, V> kvp in originalItems)
            {
                V newItem;

                newItems.TryGetValue(kvp.Key, out newItem);

                var change = createChanges(kvp.Value, newItem);

                if (change.AnyChanges)
                {
                    allChanges.Add(kvp.Key, change);
                    this.anyChange = true;
                }
            }

            // Second pass: ids found only in the new setup are stored as additions without
            // checking AnyChanges. Example: original ids {1, 2} and new ids {2, 3} give 1 against
            // null, 2 against 2 (stored only if different) and null against 3.
            foreach (KeyValuePair<K, V> kvp in newItems)
            {
                if (!originalItems.ContainsKey(kvp.Key))
                {
                    var change = createChanges(null, kvp.Value);

                    allChanges.Add(kvp.Key, change);
                    this.anyChange = true;
                }
            }
        }

        /// <summary>
        /// True only for a non-null, non-empty target list.
        /// </summary>
        private bool HasNotificationTargets
        {
            get
            {
                return this.notificationTargets != null && this.notificationTargets.Count > 0;
            }
        }

        #region Funtions for check type of changes applied to current setup, based on save type
        private bool HaveAffectedDevices(SetupSaveType saveType, FindSubObjectsVisitor saveObjectsFinder)
        {
            // Saved devices are examined only when the save type carries the Device flag; flags
            // are tested with a bitwise AND, so one save can cover several kinds.
            if ((saveType & SetupSaveType.Device) == (SetupSaveType.Device))
            {
                return HaveAffectedObjects<uint, DataloggerDeviceSetup, DeviceSetupChanges>(
                    saveObjectsFinder.Devices, this.subObjectsFinder.Devices, this.createDeviceChanges,
                    x => x != 0);
            }

            return false;
        }

        private bool HaveAffectedInstallations(SetupSaveType saveType, FindSubObjectsVisitor saveObjectsFinder)
        {
            if ((saveType & SetupSaveType.Installation) == (SetupSaveType.Installation))
            {
                return HaveAffectedObjects<int, DataloggerInstallationSetup, InstallationSetupChanges>(
                    saveObjectsFinder.Installations, this.subObjectsFinder.Installations,
                    this.createInstallationChanges, x => x != 0);
            }

            return false;
        }

        private bool HaveAffectedLayouts(SetupSaveType saveType, FindSubObjectsVisitor saveObjectsFinder)
        {
            if ((saveType & SetupSaveType.Layout) == (SetupSaveType.Layout))
            {
                return HaveAffectedObjects<int, StationLayoutSetup, LayoutSetupChanges>(
                    saveObjectsFinder.Layouts, this.subObjectsFinder.Layouts,
                    this.createLayoutChanges, x => x != 0);
            }

            return false;
        }

        private bool HaveAffectedLocations(SetupSaveType saveType, FindSubObjectsVisitor saveObjectsFinder)
        {
            // Locations are examined under the Station flag.
            if ((saveType & SetupSaveType.Station) == (SetupSaveType.Station))
            {
                return HaveAffectedObjects<int, LocationInformation, LocationSetupChanges>(
                    saveObjectsFinder.Locations, this.subObjectsFinder.Locations, this.createLocationChanges,
                    x => x != 0);
            }

            return false;
        }

        /// <summary>
        /// Returns true on the first saved object whose key passes isValid and which
        /// IsModifiedObject reports as changed; saved objects absent from the original index never
        /// count here.
        /// </summary>
        private bool HaveAffectedObjects<K, V, C>(IDictionary<K, V> savedObjects,
            IDictionary<K, V> subObjects, Func<V, V, C> createChanges,
            Func<K, bool> isValid) where V : class where C : IAnyChanges where K : struct
        {
            bool result = false;

            foreach (KeyValuePair<K, V> kvp in savedObjects)
            {
                if (isValid(kvp.Key) && IsModifiedObject(kvp.Key, kvp.Value, subObjects, createChanges))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private bool HaveAffectedSensors(SetupSaveType saveType, FindSubObjectsVisitor saveObjectsFinder)
        {
            if ((saveType & SetupSaveType.Sensors) == SetupSaveType.Sensors)
            {
                return HaveAffectedObjects<int, DataloggerSensorsSetup, SensorsSetupChanges>(
                    saveObjectsFinder.Sensors, this.subObjectsFinder.Sensors, this.createSensorsChanges,
                    x => x != 0);
            }

            return false;
        }

        private bool HaveNewRelatedInstallations(SetupSaveType saveType,
            FindSubObjectsVisitor saveObjectsFinder)
        {
            bool result = false;

            if ((saveType & SetupSaveType.Installation) == SetupSaveType.Installation)
            {
                // Only for Location or Layout selections does a saved installation with a non-null
                // StationId that the original does not yet hold count as a change.
                if (this.originalSelectionType == ProjectSelectionType.Location
                    || this.originalSelectionType == ProjectSelectionType.Layout)
                {
                    foreach (KeyValuePair<int, DataloggerInstallationSetup> kvp in saveObjectsFinder.Installations)
                    {
                        if (kvp.Value.StationId != null && !this.subObjectsFinder.HasInstallation(kvp.Key))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private bool HaveNewRelatedLayouts(SetupSaveType saveType,
            FindSubObjectsVisitor saveObjectsFinder)
        {
            bool result = false;

            if ((saveType & SetupSaveType.Layout) == SetupSaveType.Layout)
            {
                // Applies when the original is not a layout selection but holds locations: a new
                // layout counts only if the same save also contains one of those locations.
                // Example: original location 4, saved location 4 and layout 10 not yet indexed
                // gives true; saved location 5 alone gives false.
                if (this.originalSelectionType != ProjectSelectionType.Layout
                    && this.subObjectsFinder.Locations.Count > 0)
                {
                    bool findLayouts = false;

                    // Check for related locations
                    foreach (KeyValuePair<int, LocationInformation> kvp in saveObjectsFinder.Locations)
                    {
                        if (this.subObjectsFinder.HasLocation(kvp.Key))
                        {
                            findLayouts = true;
                            break;
                        }
                    }

                    // Check for related layouts
                    if (findLayouts)
                    {
                        foreach (KeyValuePair<int, StationLayoutSetup> kvp
                            in saveObjectsFinder.Layouts)
                        {
                            if (!this.subObjectsFinder.HasLayout(kvp.Key))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// An id unknown to the original is not modified; a known id with a null saved value counts
        /// as modified; otherwise the change factory decides.
        /// </summary>
        private bool IsModifiedObject<K, V, C>(K objectId, V newSetup,
            IDictionary<K, V> subObjects, Func<V, V, C> createChanges) where V : class where C : IAnyChanges where K : struct
        {
            bool result = false;

            V subObject;

            if (subObjects.TryGetValue(objectId, out subObject))
            {
                if (newSetup != null)
                {
                    result = createChanges(subObject, newSetup).AnyChanges;
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Two-phase notification over one SetupCompareHelper: every target is first asked to
        /// accept, and the first refusal stops the asking and sends IgnoreChanges to all targets,
        /// including those that already accepted.
        /// </summary>
        private void UpdateSetupAndNotify(ProjectSetup newSetup, ref ProjectSetup updatedSetup)
        {
            bool anyRefused = false;
            SetupCompareHelper comparer = new SetupCompareHelper(this.originalSetup, newSetup,
                this.modifiedDevices, this.modifiedInstallations,
                this.modifiedLayouts, this.modifiedLocations, this.modifiedSensors,
                this.modifiedDataSelection);

            foreach (IProjectContextChanges target in this.notificationTargets)
            {
                if (!target.AcceptChanges(comparer))
                {
                    anyRefused = true;
                    break;
                }
            }

            if (anyRefused)
            {
                foreach (IProjectContextChanges target in this.notificationTargets)
                {
                    target.IgnoreChanges(comparer);
                }
            }
            else
            {
                // Only when every target accepted is the caller's setup replaced, before
                // ApplyChanges runs on each target in list order.
                updatedSetup = comparer.TestSetup;

                foreach (IProjectContextChanges target in this.notificationTargets)
                {
                    target.ApplyChanges(comparer);
                }
            }
        }
        #endregion
    }
}
