using System;

namespace BriraRa.Common.Commands
	{
	/// <summary>
	///		Assigned to <see cref="ICommandGroup.Group"/>
	/// </summary>
	[Flags]
	public enum CommandGroups
		{
		/// <summary>
		///		Basic command group
		/// </summary>
		None = 0,

		/// <summary>
		///		Command is part of the debugging menu
		/// </summary>
		Technician = 0x1,

		/// <summary>
		///		Command deals with importing files in obsolete file formats
		/// </summary>
		Obsolete = 0x02,

		Prototype = 0x04,

		/// <summary>
		///		Command is used for debugging and test purposes
		/// </summary>
		Debug = 0x8,

		/// <summary>
		///		Command deals with data that is requested for sending by the device (current time, extension address, hig and low pipe temperature, and stroke counter)
		/// </summary>
		Details = 0x10,

		/// <summary>
		///		Used for command, files and anything else that deals with project/journal relations
		/// </summary>
		Project = 0x20,

		/// <summary>
		///		Used for command, files and anything else that deals with Volucalc
		/// </summary>
		Volucalc = 0x40,

		/// <summary>
		///		Unrestricts importing of files with corrupt data, ie weighted data larger than 9999
		/// </summary>
		RelaxedValidation = 0x80,

		/// <summary>
		///		Unlocks ability to change time to a value outside of 5 minutes from btime
		/// </summary>
		DemoMode = 0x100,

		/// <summary>
		///		Legacy file support
		/// </summary>
		LegacyFormats = 0x200,

		TelveTia = 0x400,
		MertelveTia = 0x800,
		OtherDevices = 0x1000,

		/// <summary>
		///		Unlocks ability to send advance commands
		/// </summary>
		PowerUserMode = 0x2000,

		NorveFen = 0x4000,
		Premium = 0x8000,
		SystemDesigner = 0x10000,
		ValraVex = 0x20000,

		/// <summary>
		///		Opens password protected configuration files without asking for the password
		/// </summary>
		Unlock = 0x40000,
		}
	}
