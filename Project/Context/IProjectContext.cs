/*
 * Declares the contracts around a project context. The context exposes the project setup, its
 * setup manager, the events database and file names, and it can be cloned and disposed. It keeps a
 * set of targets implementing IProjectContextChanges that receive setup change callbacks.
 * IGetProjectContext lets other objects hand out the context they hold.
 */
using System;
using BriraRa.Project.General;
using BriraRa.Project.Events;
using BriraRa.Project.EventsData;
using BriraRa.Project.Configuration;
using BriraRa.Project.Sensors;
using BriraRa.Project.Flow;

namespace BriraRa.Project.Context
{
    public interface IGetProjectContext
    {
        IProjectContext ProjectContext { get; }
    }

    public interface IProjectContext : IDisposable
    {
        IProjectContext Clone();

        ISetupManager SetupManager { get; }

        ProjectSetup Setup { get; set; }

        /// <summary>
        /// Targets added here have the type that declares the setup change callbacks below.
        /// </summary>
        void AddNotificationTarget(IProjectContextChanges target);

        void RemoveNotificationTarget(IProjectContextChanges target);

        EventsDatabase EventsDatabase { get; }
        EventsProcessor CreateEventsProcessor();

        string MainEventsLocation { get; }

        string ProjectFileName { get; }

        T GetService<T>() where T: class;
    }

    public interface IProjectContextChanges
    {
        void SetupChanging();

        void SetupChanged();

        void ApplyChanges(SetupCompareHelper changesHelper);

        bool AcceptChanges(SetupCompareHelper changesHelper);

        void IgnoreChanges(SetupCompareHelper changesHelper);
    }
}
