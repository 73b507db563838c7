using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace BriraRa.Common.Assertions
{
	/// <summary>
	///		Holds information regarding an assertion.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AssertionInformation
	{
#region Fields

		private readonly string caller;
		private readonly int column;
		private readonly string fileName;
		private readonly int line;
		private readonly string message;
		private readonly string methodName;

		private string code;
		private bool codeLoaded;

#endregion

		/// <summary>
		///		Initializes a new instance of the <see cref="AssertionInformation"/> class.
		/// </summary>
		/// <param name="message">
		///		A message that describes what failed.
		/// </param>
		public AssertionInformation(string message)
			{
			this.message = message;

			StackTrace stackTrace = new StackTrace(true);
			bool waitingForAssert = false;
			bool callSiteFound = false;

			for (int i = 0; i < stackTrace.FrameCount; ++i)
				{
				StackFrame stackFrame = stackTrace.GetFrame(i);
				string currentMethodName = stackFrame.GetMethod().Name;

				if (callSiteFound)
					{
					this.caller = currentMethodName;
					break;
					}

				if (waitingForAssert)
					{
					this.fileName = stackFrame.GetFileName();
					this.line = stackFrame.GetFileLineNumber();
					this.column = stackFrame.GetFileColumnNumber();
					this.methodName = currentMethodName;

					callSiteFound = true;
					}
				else if (currentMethodName == "Assert")
					{
					waitingForAssert = true;
					}
				}
			}

		/// <summary>
		///		Gets the calling method's name.
		/// </summary>
		public string Caller
			{
			get
				{
				return this.caller;
				}
			}

		/// <summary>
		///		Gets a string containing the code line that triggered the <see cref="AssertionFailed"/> event.
		/// </summary>
		public string Code
			{
			get
				{
				if (!this.codeLoaded)
					{
					this.code = this.ReadSourceLine();
					this.codeLoaded = true;
					}

				return this.code;
				}
			}

		/// <summary>
		///		Gets the column of the code line that triggered the <see cref="AssertionFailed"/> event.
		/// </summary>
		public int Column
			{
			get
				{
				return this.column;
				}
			}

		/// <summary>
		///		Gets the file name of the sourcecode file that triggered the <see cref="AssertionFailed"/> event.
		/// </summary>
		public string FileName
			{
			get
				{
				return this.fileName;
				}
			}

		/// <summary>
		///		Gets the file name (without directory) of the sourcecode file that triggered the <see cref="AssertionFailed"/> event.
		/// </summary>
		public string FileNameOnly
			{
			get
				{
				return System.IO.Path.GetFileName(this.FileName);
				}
			}

		/// <summary>
		///		Gets the line of the code line that triggered the <see cref="AssertionFailed"/> event.
		/// </summary>
		public int Line
			{
			get
				{
				return this.line;
				}
			}

		/// <summary>
		///		Gets the message passed on assertion failure.
		/// </summary>
		public string Message
			{
			get
				{
				return this.message;
				}
			}

		/// <summary>
		///		Gets the name of the method where the failed assertion resides.
		/// </summary>
		public string MethodName
			{
			get
				{
				return this.methodName;
				}
			}

		/// <summary/>
		public override string ToString()
			{
			if (string.IsNullOrEmpty(this.Message))
				return string.Format("Assertion in {0}", this.MethodName);
			else
				return this.Message;
			}

#region Private Methods

		private string ReadSourceLine()
			{
			if (this.Line > 0 && !string.IsNullOrEmpty(this.FileName))
				{
				try
					{
					using (StreamReader file = new StreamReader(this.FileName))
						{
						int currentLineNumber = 1;

						while (true)
							{
							string currentLine = file.ReadLine();

							if (currentLineNumber == this.Line || currentLine == null)
								return currentLine;

							++currentLineNumber;
							}
						}
					}
				catch { }
				}

			return null;
			}

#endregion

		}
	}
