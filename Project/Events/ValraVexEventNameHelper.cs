using System.Collections.Generic;
using System.Resources;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Gives the display names of device events, looked up in <see cref="ValraVexEventsResources"/> by the event's name.
    /// </summary>
    public class ValraVexEventNameHelper {
        private readonly Dictionary<ValraVexExtendedEvent, string> names;
        private readonly bool includeEventCode;
        private readonly bool allowInternalName;

        /// <param name="cacheNames">Keeps each name once found.</param>
        /// <param name="includeEventCode">Appends the event code to the name.</param>
        /// <param name="allowInternalName">Gives the event's internal name in brackets when it has no resource.</param>
        public ValraVexEventNameHelper(bool cacheNames, bool includeEventCode, bool allowInternalName) {
            this.names = cacheNames ? new Dictionary<ValraVexExtendedEvent, string>() : null;
            this.includeEventCode = includeEventCode;
            this.allowInternalName = allowInternalName;
        }

        public string GetName(ValraVexExtendedEvent eventType) {
            string name;
            if (this.names == null || !this.names.TryGetValue(eventType, out name)) {
                name = GetNameFromResources(eventType, this.includeEventCode, this.allowInternalName);
                if (this.names != null) {
                    this.names.Add(eventType, name);
                }
            }
            return name;
        }

        /// <summary>
        /// Gets the name of an event; null when it has no resource and <paramref name="allowInternalName"/> is false.
        /// </summary>
        public static string GetNameFromResources(ValraVexExtendedEvent eventType, bool includeEventCode, bool allowInternalName) {
            string name = GetNameByKey(ValraVexEventsResources.ResourceManager, eventType.ToString());
            if (string.IsNullOrEmpty(name)) {
                if (!allowInternalName) {
                    return null;
                }
                name = string.Format("[{0}]", eventType);
            }

            if (includeEventCode) {
                int code = eventType.IsExtendedFloatEvent ? (int)eventType.Extended : (int)eventType.Standard;
                name = string.Format("{0} ({1})", name, code);
            }
            return name;
        }

        /// <summary>
        /// Gets a string of the given resources for the current UI culture; null when there is none.
        /// </summary>
        public static string GetNameByKey(ResourceManager resourceManager, string key) {
            return resourceManager.GetString(key);
        }
    }
}
