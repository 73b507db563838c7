/*
 * Defines the change reasons shared by both configuration helpers and decodes a simpler
 * configuration event with the reason in byte 1, a one-byte block id in byte 2 and two further
 * bytes shown raw.
 */
using System;

using BriraRa.Project.Configuration;

namespace BriraRa.Project.Events.Decoder
{
	public abstract class MaidConfigurationBaseHelper : ValraVexHelper
	{

		/// <summary>
		/// Read from a full byte here but from a 4-bit field in the data helper, where only 0 to 15
		/// fit.
		/// </summary>
		public enum ChangeReason : byte
		{
			[Obsolete("This value was only used during a short period of time")]
			EndOfData = 0,

			User = 1,
			USB = 2,
			ResetPassword = 3,
			Miletec = 4,
			NewFile = 5,
			SettingsVersionChanged = 6,
		}

	}

	public class MaidConfigurationHelper : MaidConfigurationBaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if (cb != null)
				cb.HandleMaidConfiguration(this);
		}

		public BLOCK_ID GetBlockId()
		{
			// A single byte here, whereas the configuration-data event stores the block id as a
			// ushort.
			return (BLOCK_ID)GetByteAt(2);
		}

		public ChangeReason GetReason()
		{
			return (ChangeReason)GetByteAt(1);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetReason().ToString();
			v2 = GetBlockId().ToString();
			v3 = GetByteAt(3).ToString();
			v4 = GetByteAt(4).ToString();
		}
	}
}
