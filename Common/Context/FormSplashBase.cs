/*
 * Splash window shown while the application starts: once shown it raises OnInitialEffectDone (the
 * application then builds its windows), and after DisplayDelay milliseconds OnDelayElapsed (it may
 * then be closed).
 */
using System;
using System.Windows.Forms;

namespace BriraRa.Common.Context
{
	public class FormSplashBase : Form
	{
		private readonly Timer delayTimer = new Timer();

		public FormSplashBase()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			DisplayDelay = 2000;
			delayTimer.Tick += delayTimer_Tick;
		}

		public event EventHandler OnInitialEffectDone;

		public event EventHandler OnDelayElapsed;

		/// <summary>
		/// Time in milliseconds the splash stays at least on screen.
		/// </summary>
		public int DisplayDelay { get; set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			delayTimer.Interval = Math.Max(1, DisplayDelay);
			delayTimer.Start();
			if (OnInitialEffectDone != null)
			{
				OnInitialEffectDone(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				delayTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		private void delayTimer_Tick(object sender, EventArgs e)
		{
			delayTimer.Stop();
			if (OnDelayElapsed != null)
			{
				OnDelayElapsed(this, EventArgs.Empty);
			}
		}
	}
}
