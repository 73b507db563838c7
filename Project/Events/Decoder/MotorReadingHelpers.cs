/*
 * Three motor reading helpers and three older-format variants differ only in which handler on the
 * motor reading callback their Apply calls. The constructors that take SimulateOptions pass motor
 * number 1, 2 or 3 to the shared base, while the parameterless constructors pass no motor number.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Motor1ReadingHelper : MotorReadingHelper
	{
		public Motor1ReadingHelper()
		{
		}

		/// <summary>
		/// The fixed 1 ties this helper to motor 1; the Motor2 and Motor3 classes pass 2 and 3 in
		/// the same way.
		/// </summary>
		public Motor1ReadingHelper(SimulateOptions options)
			: base(options, 1)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor1Reading(this);
		}
	}

	/// <summary>
	/// The older-format variant has no simulation constructor and changes only the handler it
	/// calls.
	/// </summary>
	public class Motor1ReadingOldHelper : MotorReadingOldHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor1ReadingOld(this);
		}
	}


	public class Motor2ReadingHelper : MotorReadingHelper
	{
		public Motor2ReadingHelper()
		{
		}

		public Motor2ReadingHelper(SimulateOptions options)
			: base(options, 2)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor2Reading(this);
		}
	}

	public class Motor2ReadingOldHelper : MotorReadingOldHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor2ReadingOld(this);
		}
	}


	public class Motor3ReadingHelper : MotorReadingHelper
	{
		public Motor3ReadingHelper()
		{
		}

		public Motor3ReadingHelper(SimulateOptions options)
			: base(options, 3)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor3Reading(this);
		}
	}

	public class Motor3ReadingOldHelper : MotorReadingOldHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetMotorReadingCallback(this)?.HandleMotor3ReadingOld(this);
		}
	}
}
