using System;
using System.Text;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Represents the eventType for an alarm.
    /// </summary>
    /// <remarks>
    /// This class does the mapping between a <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> 
    /// and the name, measure type and alarm range associated with it for all <see cref="AlarmType">AlarmType</see> based alarms.
    /// </remarks>
    public abstract class AlarmEventType
    {
        #region Nested classes

        /// <summary>
        /// Defines the category an alarm can belong to, because an alarm can only be created for boolean or numeric-based events.
        /// </summary>
        [Flags]
        public enum Categories
        {
            /// <summary>
            /// Unknown/Other category.
            /// </summary>
            None = 0,
            /// <summary>
            /// This category enables the creation of alarms for numeric-based events (<b>High</b>, <b>InsideRange</b> and <b>Low</b>).
            /// </summary>
            Numeric = 1,
            /// <summary>
            /// This category enables the creation of alarms for Boolean-based events (only <b>High</b> and <b>Low</b>).
            /// </summary>
            Boolean = 2,
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association.</param>
        /// <param name="category">The type of alarm event.</param>
        protected AlarmEventType(ValraVexExtendedEvent eventType, Categories? category = null)
        {
            EventType = eventType;
            Category = category ?? GetDefaultCategory(eventType);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the type of alarm event.
        /// </summary>
        public Categories Category { get; private set; }

        /// <summary>
        /// When overridden in a derived class, determines whether an alarm can be created or not, even if the eventType is enabled 
        /// for alarms (see <see cref="EventType">EventType</see>); by default it returns <b>true</b>.
        /// </summary>
        /// <seealso cref="BriraRa.Project.Events.ValraVexEventFlags.AlarmCandidate">ValraVexEventFlags.AlarmCandidate</seealso>
        /// <seealso cref="BriraRa.Project.Events.ValraVexExtendedEvent.IsAlarmCandidate">ValraVexExtendedEvent.IsAlarmCandidate</seealso>
        public virtual bool Enabled
        { 
            get { return true; }
        }

        /// <summary>
        /// Gets the <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> associated with this instance.
        /// </summary>
        public ValraVexExtendedEvent EventType { get; private set; }

        /// <summary>
        /// When overridden in a derived class, gets the name for the alarm for the given alarm type; by default it calls 
        /// <see cref="GetDefaultAlarmName(AlarmType, ValraVexExtendedEvent, string, Categories)">GetDefaultAlarmName</see> 
        /// with the given type, <see cref="Name">Name</see>, <see cref="Category">Category</see> and <see cref="EventType">EventType</see>.
        /// </summary>
        /// <param name="alarmType">The alarm type.</param>
        /// <returns>The name for an alarm.</returns>
        public virtual string GetAlarmName(AlarmType alarmType)
        {
            return GetDefaultAlarmName(alarmType, EventType, Name, Category);
        }

        /// <summary>
        /// Returns the format to be used to define an alarm name given an event name (see 
        /// <see cref="GetAlarmName(AlarmType)">GetAlarmName</see> for more information).
        /// </summary>
        /// <param name="category">The type of alarm event.</param>
        /// <param name="alarmType">The alarm type.</param>
        /// <returns>A string with the format to be used to define an alarm name.</returns>
        public static string GetAlarmTypeFormat(AlarmType alarmType, Categories category)
        {
            switch (alarmType)
            {
                case AlarmType.High:
                    return GetHighAlarmFormat(category);
                case AlarmType.InsideRange:
                    return GetInsideRangeAlarmFormat(category);
                case AlarmType.Low:
                    return GetLowAlarmFormat(category);
                default:
                    return GetUnknownAlarmFormat(category);
            }
        }

        /// <summary>
        /// Gets the default name for an alarm.
        /// </summary>
        /// <remarks>
        /// This method assumes a name ending with one of the following suffixes for an alarm name, formatted like this: 
        /// <b><i>[Event name] [AlarmType]</i></b> (e.g.: <i>Level HighAlarm</i>)
        /// <list type="bullet">
        /// <item><description><i>HighAlarm</i></description></item>
        /// <item><description><i>InsideRangeAlarm</i></description></item>
        /// <item><description><i>LowAlarm</i></description></item>
        /// </list>
        /// For Boolean-based alarms just one suffix is used like this: <b><i>[Event name] [Suffix]</i></b>, ignoring 
        /// <see cref="AlarmType">AlarmType</see> (e.g.: <i>OutputA Alarm</i>).
        /// </remarks>
        /// <param name="alarmType">The alarm type.</param>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association.</param>
        /// <param name="eventName">The name of the alarm event.</param>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>The name for an alarm.</returns>
        public static string GetDefaultAlarmName(AlarmType alarmType, ValraVexExtendedEvent eventType, string eventName = null, Categories category = Categories.None)
        {
            string alarmName = null;

            if (eventType != ValraVexExtendedEvent.Invalid)
            {
                var defaultName = GetResourceSuffixFor(alarmType);
                if (defaultName != null)
                {
                    var key = eventType.ToString() + defaultName;
                    alarmName = ValraVexEventsResources.ResourceManager.GetString(key);
                }
            }

            if (alarmName == null)
            {
                if (eventName == null && eventType != ValraVexExtendedEvent.Invalid)
                {
                    eventName = ValraVexEventsResources.ResourceManager.GetString(eventType.ToString());
                }
                alarmName = GetDefaultAlarmName(alarmType, eventName, category);
            }

            return alarmName;
        }

        /// <summary>
        /// Cathegorizes a <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> instance.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association to be cathegorized.</param>
        /// <returns>The cathegory for the given event.</returns>
        public static Categories GetDefaultCategory(ValraVexExtendedEvent eventType)
        {
            if (eventType == ValraVexExtendedEvent.Invalid)
            {
                return Categories.None;
            }

            if (eventType.IsExtendedFloatEvent || (eventType.IsStandardEvent && eventType.Standard >= ValraVexEventRanges.FirstFloatEvent && eventType.Standard <= ValraVexEventRanges.LastFloatEvent))
            {
                return Categories.Numeric;
            }

            return Categories.Boolean;
        }
        
        /// <summary>
        /// Returns the resource name to be used as suffix to retrieve a language-specific string given an alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type.</param>
        /// <returns>A string to be used as resource name.</returns>
        public static string GetResourceSuffixFor(AlarmType alarmType)
        {
            string resourceSuffix = null;
            switch (alarmType)
            {
                case AlarmType.High:
                    resourceSuffix = "_AlarmHigh";
                    break;
                case AlarmType.InsideRange:
                    resourceSuffix = "_AlarmInsideRange";
                    break;
                case AlarmType.Low:
                    resourceSuffix = "_AlarmLow";
                    break;
            }

            return resourceSuffix;
        }

        /// <summary>
        /// When overridden in a derived class, gets the <see cref="BriraRa.Common.Units.Converters.MeasureType">measure type</see> for this instance; by default it 
        /// returns <b><see cref="BriraRa.Common.Units.Converters.MeasureType.None">None</see></b>.
        /// </summary>
        public virtual MeasureType MeasureType
        {
            get { return default(MeasureType); }
        }

        /// <summary>
        /// When overridden in a derived class, gets the name for this instance.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// When overridden in a derived class, gets the maximum value allowed for an alarm threshold, or <b>null</b> if none exists; 
        /// by default it returns <b>null</b>.
        /// </summary>
        public virtual double? ThresholdRangeMax
        {
            get { return null; }
        }

        /// <summary>
        /// When overridden in a derived class, gets the minimum value allowed for an alarm threshold, or <b>null</b> if none exists; 
        /// by default it returns <b>null</b>.
        /// </summary>
        public virtual double? ThresholdRangeMin
        {
            get { return null; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the default alarm name given a suffix.
        /// </summary>
        /// <param name="alarmType">The alarm type.</param>
        /// <param name="eventName">The name of the alarm event.</param>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>The name given a suffix.</returns>
        /// <seealso cref="GetDefaultAlarmName(AlarmType, ValraVexExtendedEvent, string, Categories)">GetDefaultAlarmName(AlarmType, ValraVexExtendedEvent, string, Categories)</seealso>
        protected static string GetDefaultAlarmName(AlarmType alarmType, string eventName, Categories category)
        {
            return string.Format(GetAlarmTypeFormat(alarmType, category), eventName);
        }

        /// <summary>
        /// Returns the format to be used to define a <see cref="AlarmType.High">AlarmType.High</see> alarm name.
        /// </summary>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>A string with the format to be used to define a <see cref="AlarmType.High">AlarmType.High</see> alarm name.</returns>
        protected static string GetHighAlarmFormat(Categories category)
        {
            return (category == Categories.Boolean) ? ValraVexEventsResources.DefaultPattern_AlarmHighBool
                                                    : ValraVexEventsResources.DefaultPattern_AlarmHigh;
        }

        /// <summary>
        /// Returns the format to be used to define a <see cref="AlarmType.InsideRange">AlarmType.InsideRange</see> alarm name.
        /// </summary>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>A string with the format to be used to define a <see cref="AlarmType.InsideRange">AlarmType.InsideRange</see> alarm name.</returns>
        protected static string GetInsideRangeAlarmFormat(Categories category)
        {
            return ValraVexEventsResources.DefaultPattern_AlarmInsideRange;
        }

        /// <summary>
        /// Returns the format to be used to define a <see cref="AlarmType.Low">AlarmType.Low</see> alarm name.
        /// </summary>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>A string with the format to be used to define a <see cref="AlarmType.Low">AlarmType.Low</see> alarm name.</returns>
        protected static string GetLowAlarmFormat(Categories category)
        {
            return (category == Categories.Boolean) ? ValraVexEventsResources.DefaultPattern_AlarmLowBool
                                                    : ValraVexEventsResources.DefaultPattern_AlarmLow;
        }

        /// <summary>
        /// Returns the format to be used to define a <see cref="AlarmType.None">unknown</see> alarm name.
        /// </summary>
        /// <param name="category">The type of alarm event.</param>
        /// <returns>A string with the format to be used to define a <see cref="AlarmType.None">unknown</see> alarm name.</returns>
        protected static string GetUnknownAlarmFormat(Categories category)
        {
            return ValraVexEventsResources.DefaultPattern_AlarmUnknown;
        }

        /// <summary>
        /// Returns the string representation for this instance.
        /// </summary>
        /// <returns>The string representation for this instance.</returns>
        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
