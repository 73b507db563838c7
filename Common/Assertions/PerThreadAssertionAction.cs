using System;
using System.Diagnostics;

namespace BriraRa.Common.Assertions
{
	/// <summary>
	///		<see cref="TraceListener"/> that calls a per threadlocal action when a fail/write/writeline occurs.
	/// </summary>
	/// <example>
	///		Change the assert action for the current thread:
	///		<code>
	///			Debug.Assert(false, "Wrong");    // With default assert action you'll get a messagebox or a exception showing up.
	/// 
	///			PerThreadAssertionAction.FailAction = x => { Console.WriteLine("Assert called"); };
	///			Debug.Assert(false, "Wrong");    // With setting the PerThreadAssertion action you'll get Console.WriteLine only.
	///
	///			PerThreadAssertionAction.FailAction = null;    // Restore to StandardTraceListener fail action (default).
	///		</code>
	/// </example>
	public class PerThreadAssertionAction : TraceListener
		{
		/// <summary>
		///		Initializes the assertion action to forward to the perthread action delegate.
		/// </summary>
		/// <returns>
		///		True if the original <see cref="TraceListener"/> was found.
		/// </returns>
		public static bool Initialize()
			{
			return Initializer.DefaultTraceListener != null;
			}

		/// <summary>
		///		Callback for TraceListener.Fail method.
		/// </summary>
		/// <param name="message">
		///		The message parameter is the value passed from Debug.Assert().
		/// </param>
		public override void Fail(string message)
			{
			if (FailAction != null)
				FailAction(message);
			else if (Initializer.DefaultTraceListener != null)
				Initializer.DefaultTraceListener.Fail(message);
			else
				base.Fail(message);
			}

		/// <summary>
		///		Callback for TraceListener.Write method.
		/// </summary>
		/// <param name="message">
		///		The message to write.
		/// </param>
		public override void Write(string message)
			{
			if (WriteAction != null)
				WriteAction(message);
			else if (Initializer.DefaultTraceListener != null)
				Initializer.DefaultTraceListener.Write(message);
			}

		/// <summary>
		///		Callback for TraceListener.WriteLine method.
		/// </summary>
		/// <param name="message">
		///		The message to write.
		/// </param>
		public override void WriteLine(string message)
			{
			if (WriteLineAction != null)
				WriteLineAction(message);
			else if (Initializer.DefaultTraceListener != null)
				Initializer.DefaultTraceListener.WriteLine(message);
			}

		/// <summary>
		///		Thread static action that is passed to TraceListener.Fail.
		/// </summary>
		[ThreadStatic]
		public static Action<string> FailAction;

		/// <summary>
		///		Thread static action that is passed to TraceListener.Write.
		/// </summary>
		[ThreadStatic]
		public static Action<string> WriteAction;

		/// <summary>
		///	Thread static action that is passed to TraceListener.WriteLine.
		/// </summary>
		[ThreadStatic]
		public static Action<string> WriteLineAction;

		/// <summary/>
		public PerThreadAssertionAction()
			{
			}

#region Initializer

		private class Initializer
			{
			static Initializer()
				{
				defaultTraceListener = Debug.Listeners["Default"];

				if (defaultTraceListener != null)
					Debug.Listeners.Remove(defaultTraceListener);

				Debug.Listeners.Add(new PerThreadAssertionAction());
				}

			public static TraceListener DefaultTraceListener
				{
				get
					{
					return defaultTraceListener;
					}
				}

			private static readonly TraceListener defaultTraceListener;
			}

#endregion

		}
	}
