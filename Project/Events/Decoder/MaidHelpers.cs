/*
 * Wraps a current-event cursor so that helper subclasses can read the event's bytes, strings,
 * size, time and flags through one shared object, each supplying its own Apply. Configuration
 * holds one settings-event record, creates it on first read and can empty it while keeping the
 * same instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using BriraRa.Common.Utilities;
using BriraRa.Project.EventsData;

namespace BriraRa.Project.Events.Decoder
{
	/// <summary>
	/// Every accessor except GetDefaultNameImpl dereferences eventInfo directly, so
	/// CurrentEventInfo must be assigned before a helper is queried.
	/// </summary>
	public abstract class BaseHelper
	{
		#region Constructors

		protected BaseHelper ()
		{
		}

		#endregion Constructors

		#region Public Methods

		public abstract void Apply (ApplyCallback callback);

		public virtual string GetDefaultName ()
		{
			// Passing true lets the event's own default name win before the type-name fallback.
			return this.GetDefaultNameImpl (true);
		}

		public virtual EventTiming? GetEventTiming ()
		{
			return this.CurrentEventInfo.GetEventTiming ();
		}

		public virtual void GetValues (ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = null;
			v2 = null;
			v3 = null;
			v4 = null;
		}

		public virtual bool IsWorkingDeviceEvent ()
		{
			// Any event carrying one or more data bytes is reported as a working device event.
			return this.CurrentEventInfo.EventDataSize > 0;
		}

		#endregion Public Methods

		#region Public Properties

		public virtual bool HasValidEventTime
		{
			// Zero hundredths is the only value treated as "no time"; any other value, even a
			// negative one, counts as valid.
			get { return this.TimeAsHundredths != 0; }
		}

		public virtual bool IsHeaderPage
		{
			get { return this.CurrentEventInfo.IsHeaderPage; }
		}

		public virtual bool IsHeaderTime
		{
			get { return this.CurrentEventInfo.IsHeaderTime; }
		}

		public virtual bool IsOldEvent
		{
			get { return this.CurrentEventInfo.IsOldEvent; }
		}

		public CurrentEventInfo CurrentEventInfo
		{
			get { return this.eventInfo; }
			set { this.eventInfo = value; }
		}

		public DateTime Time
		{
			get { return TimeConverter.FromHundredths (this.eventInfo.TimeAsHundredths); }
		}

		public long TimeAsHundredths
		{
			get { return this.eventInfo.TimeAsHundredths; }
		}

		public long TimeAsTicks
		{
			// Ticks come from the same DateTime conversion as Time, so both properties always
			// agree.
			get { return TimeConverter.FromHundredths (this.eventInfo.TimeAsHundredths).Ticks; }
		}

		#endregion Public Properties

		#region Protected Properties

		protected ushort DataSize
		{
			get { return this.eventInfo.EventDataSize; }
		}

		#endregion Protected Properties

		#region Protected Methods

		protected string GetAnsiStringAt (ushort index, ushort count)
		{
			return this.eventInfo.GetEventAnsiStringAt (index, count);
		}

		protected byte GetByteAt (ushort index)
		{
			return this.eventInfo.GetEventByteAt (index);
		}

		protected Configuration GetConfiguration ()
		{
			return this.eventInfo.GetConfiguration ();
		}

		/// <summary>
		/// If the event name is null or empty, the type name is used, for example a subclass named
		/// Foo yields "&lt;Foo&gt;"; this is the only member that tolerates a null
		/// CurrentEventInfo.
		/// </summary>
		protected string GetDefaultNameImpl (bool canUsesEventName)
		{
			string name = null;
			if (canUsesEventName && this.CurrentEventInfo != null)
			{
				name = this.CurrentEventInfo.EventDefaultName;
			}
			if (string.IsNullOrEmpty (name))
			{
				name = string.Format ("<{0}>", this.GetType ().Name);
			}
			return name;
		}

		protected uint GetUIntAt (ushort index)
		{
			return this.eventInfo.GetEventUIntAt (index);
		}

		protected ushort GetUShortAt (ushort index)
		{
			return this.eventInfo.GetEventUShortAt (index);
		}

		#endregion Protected Methods

		#region Private Fields

		private CurrentEventInfo eventInfo;

		#endregion Private Fields
	}

	public class Configuration
	{
		#region Public Methods

		public void ResetLastSettingsEvent ()
		{
			if (lastSettingsEvent != null)
			{	// This is to keep the lastSettingsEvent_data object in case someone has set it up as a client of this project.
				// Setting length to zero marks the record empty but keeps the same object, so
				// holders of the reference see the reset.
				this.lastSettingsEvent.length = 0;
			}
		}

		#endregion Public Methods

		#region Public Properties

		public SettingsEventData LastSettingsEvent
		{
			get
			{	// Asking to see what's in there - best make it, along the way.
				// A freshly created record is reset at once, so its length starts at zero.
				if (this.lastSettingsEvent == null)
				{
					this.lastSettingsEvent = new SettingsEventData ();
					this.ResetLastSettingsEvent ();
				}
				return this.lastSettingsEvent;
			}
			set
			{	// Whoever is setting in here knows how to set all the bits and pieces .. any null objects around here do no good, just pass what you get!
				// Null is accepted here; the next read then builds a new empty record.
				this.lastSettingsEvent = value;
			}
		}

		#endregion Public Properties

		#region Private Fields

		private SettingsEventData lastSettingsEvent = null;

		#endregion Private Fields
	}

	public class SettingsEventData
	{
		#region Public Fields

		public byte data0;
		public byte data1;
		public byte data2;
		public byte data3;
		public byte length;
		public byte offset;
    
		#endregion Public Fields
	}
}
