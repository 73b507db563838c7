namespace BriraRa.Project.Events.Decoder
{
	/// <summary>
	/// Receiver of decoded events. Each helper's Apply asks it for the callback interface of
	/// its kind (AnalogCallback, DigitalCallback, ...) and calls the handler on what it gets;
	/// a receiver that does not implement that interface gets null, and the event is skipped.
	/// </summary>
	public abstract class ApplyCallback
	{
		#region Private Fields

		private AnalogCallback analogCallback;
		private DiagnosticCallback diagnosticCallback;
		private DigitalCallback digitalCallback;
		private MiscellaneousCallback miscellaneousCallback;
		private MotorReadingCallback motorReadingCallback;
		private ProcessingCallback processingCallback;
		private TimeCallback timeCallback;
		private ValraVexCallback valraVexCallback;
		private WaveCallback waveCallback;
		private IProjectProcessingCallback projectProcessing;

		#endregion Private Fields

		#region Public Properties

		/// <summary>
		/// Information of the processing in progress, set by the EventsProcessor before it runs.
		/// </summary>
		public ProjectProcessingInfo ProcessingInfo
		{
			get;
			set;
		}

		/// <summary>
		/// The project processing callback of this receiver (null when it does not implement one).
		/// </summary>
		public IProjectProcessingCallback ProjectProcessing
		{
			get { return this.projectProcessing; }
		}

		#endregion Public Properties

		#region Public Methods

		public AnalogCallback GetAnalogCallback(BaseHelper helper)
		{
			return this.analogCallback;
		}

		public DiagnosticCallback GetDiagnosticCallback(BaseHelper helper)
		{
			return this.diagnosticCallback;
		}

		public DigitalCallback GetDigitalCallback(BaseHelper helper)
		{
			return this.digitalCallback;
		}

		public MiscellaneousCallback GetMiscellaneousCallback(BaseHelper helper)
		{
			return this.miscellaneousCallback;
		}

		public MotorReadingCallback GetMotorReadingCallback(BaseHelper helper)
		{
			return this.motorReadingCallback;
		}

		public ProcessingCallback GetProcessingCallback(BaseHelper helper)
		{
			return this.processingCallback;
		}

		public TimeCallback GetTimeCallback(BaseHelper helper)
		{
			return this.timeCallback;
		}

		public ValraVexCallback GetValraVexCallback(BaseHelper helper)
		{
			return this.valraVexCallback;
		}

		public WaveCallback GetWaveCallback(BaseHelper helper)
		{
			return this.waveCallback;
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Finds, once, which callback interfaces the derived receiver implements.
		/// </summary>
		protected void InitSupportedInterfaces()
		{
			this.analogCallback = this as AnalogCallback;
			this.diagnosticCallback = this as DiagnosticCallback;
			this.digitalCallback = this as DigitalCallback;
			this.miscellaneousCallback = this as MiscellaneousCallback;
			this.motorReadingCallback = this as MotorReadingCallback;
			this.processingCallback = this as ProcessingCallback;
			this.timeCallback = this as TimeCallback;
			this.valraVexCallback = this as ValraVexCallback;
			this.waveCallback = this as WaveCallback;
			this.projectProcessing = this as IProjectProcessingCallback;
		}

		#endregion Protected Methods
	}
}
