namespace BriraRa.Project.Installation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    static public class InstallationsHelper
    {
        /// <summary>
        /// Retrieve the range withnin which an Installation is valid.  If the range cannot be determined 
        /// the values are set to null indicating the end to one or either end of the projeects period.
        /// </summary>
        /// <param name="startTime">The earliest time at which an event may occur within a subProject.</param>
        /// <param name="endTime">The lst time at which an event may ocvur within a subProject.</param>
        public static void GetInstallationsTimeRange(IEnumerable<InstallationProjectSetup> subProjects, out DateTime? startTime, out DateTime? endTime)
        {
            bool firstProject = false;
            startTime = endTime = null;
            foreach (InstallationProjectSetup subProject in subProjects)
            {
                DataloggerInstallationSetup installation = subProject.Installation;
                if (firstProject)
                {
                    if (startTime.HasValue)
                    {
                        if (installation.PeriodStart.HasValue)
                        {
                            if (installation.PeriodStart.Value < startTime.Value)
                            {
                                startTime = installation.PeriodStart;
                            }
                        }
                        else
                        {
                            startTime = null;
                        }
                    }
                    if (endTime.HasValue)
                    {
                        if (installation.PeriodEnd.HasValue)
                        {
                            if (installation.PeriodEnd.Value > endTime.Value)
                            {
                                endTime = installation.PeriodEnd;
                            }
                        }
                        else
                        {
                            endTime = null;
                        }
                    }
                }
                else
                {
                    startTime = installation.PeriodStart;
                    endTime = installation.PeriodEnd;
                    firstProject = true;
                }
                if (!startTime.HasValue && !endTime.HasValue)
                {
                    break;
                }
            }

        }

        /// <summary>
        ///     Sorting by ascending period start, then by ascending period end.
        /// </summary>
        public static void SortAndFilterInstallations(IEnumerable<InstallationProjectSetup> installations, out List<Tuple<DateTime?, InstallationProjectSetup>> filteredList, out List<InstallationProjectSetup> conflicts)
        {
            filteredList = new List<Tuple<DateTime?, InstallationProjectSetup>>();
            conflicts = new List<InstallationProjectSetup>();

            // Aggregate those installtaions that overlap in time.
            IEnumerable<InstallationProjectSetup> ordered = SortInstallationsByStartAndEndTimes(installations);
            DateTime lastEndtime = default(DateTime);
            foreach (InstallationProjectSetup installprjSetup in ordered) 
            {
                DateTime ipsStart = (installprjSetup.Installation.PeriodStart == null) ? default(DateTime) : (DateTime)installprjSetup.Installation.PeriodStart;
                DateTime ipsEnd = (installprjSetup.Installation.PeriodEnd == null) ? DateTime.MaxValue : (DateTime)installprjSetup.Installation.PeriodEnd;
                DateTime? start = installprjSetup.Installation.PeriodStart;

                if (ipsStart < lastEndtime)
                {
                    conflicts.Add(installprjSetup);
                    start = lastEndtime;
                }                
                if (ipsEnd > lastEndtime)
                {
                    filteredList.Add(Tuple.Create(start, installprjSetup));
                    lastEndtime = ipsEnd;
                }
            }            
        }

        /// <summary>
        /// Sorting by ascending period start, then period end.
        /// </summary>
        public static IEnumerable<InstallationProjectSetup> SortInstallationsByStartAndEndTimes(IEnumerable<InstallationProjectSetup> subProjects)
        {
            return subProjects.OrderBy(x => x.Installation.PeriodStart).ThenBy(x => x.Installation.PeriodEnd.GetValueOrDefault(DateTime.MaxValue)).AsEnumerable();
        }
    }
}
