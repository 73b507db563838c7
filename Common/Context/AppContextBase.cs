/*
 * Runs the startup sequence of a WinForms application and decides when it exits. Initialize shows
 * an optional splash. Once the splash's initial effect is done, later idle ticks create an
 * optional hidden form and then an optional initial form, each from an overridable factory method.
 * The splash closes only when both its delay has elapsed and the initial form has been shown or
 * was never created, which the appShown and delayElapsed flags track. Each close handler ends in
 * ExitApplicationIfAllFormsClosed, which saves settings and ends the thread once no visible
 * FormAppBase and no hidden form remain.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Options;
using System.IO;
using System.Reflection;
using BriraRa.Common.Commands;

namespace BriraRa.Common.Context
{
	public class AppContextBase : ApplicationContext
	{
		private const string userSettingsSubDirectory = "User settings";

		private System.Windows.Forms.Form appForm;
		private Form hiddenAppForm;
		private FormSplashBase splash;
		private bool appShown;
		private bool delayElapsed;

		public AppContextBase()
		{
			// Registers this instance as the shared context returned by Default, so the most
			// recently constructed context wins.
			FormAppBase.ApplicationContext = this;
		}

		/// <summary>
		/// The base class discards subscriptions, so handlers are never raised unless a subclass
		/// overrides this event.
		/// </summary>
		public virtual event EventHandler CommandsChanged
		{
			add { }
			remove { }
		}

		public static AppContextBase Default
		{
			get { return FormAppBase.ApplicationContext; }
		}

		public bool DisplaysToolsOptions(Form parentForm, string target)
		{
			// Requires a subclass override that returns a form, because the base factory returns
			// null.
			using( var dialog = CreateToolsOptionsForm() )
			{
				// A null target opens the page remembered from an earlier OK.
				dialog.SelectedTab = target ?? DefaultOptionsPage;
				var startingPage = dialog.SelectedTab;
				var hasChanged = dialog.ShowDialog(parentForm) == DialogResult.OK;
				if( hasChanged )
				{
					// An explicit target is remembered only if the user moved to another page
					// before pressing OK, so a targeted opening does not replace the remembered
					// page by itself.
					if( target == null || dialog.SelectedTab != startingPage )
					{
						DefaultOptionsPage = dialog.SelectedTab;
					}
				}
				return hasChanged;
			}
		}

		public void ExitApplicationIfAllFormsClosed()
		{
			// Any visible FormAppBase keeps the application alive, while hidden or non-FormAppBase
			// forms do not.
			foreach( Form form in System.Windows.Forms.Application.OpenForms )
			{
				if( form.Visible && form is FormAppBase )
				{
					return;
				}
			}
			// Closing the hidden form raises hiddenAppForm_FormClosed, which clears the field and
			// calls this method again, so settings are saved and the thread exits on that second
			// pass.
			if( hiddenAppForm != null )
			{
				hiddenAppForm.Close();
				return;
			}
			SaveSettings();
			this.ExitThread();
		}

		public virtual bool GetTrialStatus()
		{
			return false;
		}

		public string GetUserDataPath(string part, bool autoCreate)
		{
			return GetBriraRaPath(Environment.SpecialFolder.LocalApplicationData, part, autoCreate);
		}

		public string GetUserDocumentPath(string part, bool autoCreate)
		{
			return GetBriraRaPath(Environment.SpecialFolder.Personal, part, autoCreate);
		}

		public virtual string GetUserSettingsFile(string fileName)
		{
			return Path.Combine(GetUserDataPath(userSettingsSubDirectory, true), fileName);
		}

		public string HelpFileName
		{
			get
			{
				return GetHelpFileName();
			}
		}

		public void Initialize()
		{
			splash = CreateSplashForm();
			if( splash != null )
			{
				splash.OnInitialEffectDone += splash_OnInitialEffectDone;
				splash.OnDelayElapsed += splash_OnDelayElapsed;
				splash.Show();
			}
			else
			{
				// Without a splash, form creation starts on the first idle tick and the delay
				// counts as already elapsed.
				System.Windows.Forms.Application.Idle += Application_Idle_Splash_Done;
				delayElapsed = true;
			}
		}

		public virtual bool IsCommandEnabled(CommandGroups group)
		{
			return false;
		}

		public string ProductName
		{
			get { return System.Windows.Forms.Application.ProductName; }
		}

		protected virtual Form CreateApplicationInitialForm()
		{
			return null;
		}

		protected virtual Form CreateHiddenAppForm()
		{
			return null;
		}

		protected virtual FormSplashBase CreateSplashForm()
		{
			return null;
		}

		protected virtual FormOptionsBase CreateToolsOptionsForm()
		{
			return null;
		}

		protected virtual string DefaultOptionsPage
		{
			get;
			set;
		}

		protected string FindApplicationHelpFile(string helpFileName)
		{
			if( string.IsNullOrEmpty(helpFileName) )
				return helpFileName;
			if( Path.IsPathRooted(helpFileName) )
				return helpFileName;
			// The folder is that of the assembly calling this method, so a relative name resolves
			// to a Help subfolder next to that assembly.
			var baseFolder = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
			return Path.Combine(Path.Combine(baseFolder, "Help"), helpFileName);
		}

		protected virtual string GetHelpFileName()
		{
			return null;
		}

		protected virtual void PostCloseSplash(Form appMainForm)
		{
		}

		protected virtual void SaveSettings()
		{
		}

		protected string GetBriraRaPath(Environment.SpecialFolder baseFolder, string part, bool autoCreate)
		{
			// The path is the special folder, then the company name, then part. For example, part
			// "User settings" gives LocalApplicationData\Company\User settings, and a null part
			// gives the company folder itself.
			var localPath = Path.Combine(Environment.GetFolderPath(baseFolder), System.Windows.Forms.Application.CompanyName, part ?? string.Empty);
			if( autoCreate )
			{
				Directory.CreateDirectory(localPath);
			}
			return localPath;
		}

		protected System.Windows.Forms.Form HiddenAppFom
		{
			get { return hiddenAppForm; }
		}

		protected bool MainFormInvokeRequired
		{
			// This is false when no initial form exists.
			get { return appForm != null && appForm.InvokeRequired; }
		}

		private void CloseSplash()
		{
			// The field is cleared before Close, so handlers running during the close see no
			// splash and cannot close it a second time.
			var oldSplash = splash;
			splash = null;
			if( oldSplash != null )
			{
				oldSplash.Close();
			}
			// appForm is null here when no initial form was created.
			PostCloseSplash(appForm);
			ExitApplicationIfAllFormsClosed();
		}

		private void appForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			appForm.FormClosed -= appForm_FormClosed;
			// If the form was shown, its Shown handler has already unsubscribed itself.
			if( !appShown )
			{
				appForm.Shown -= appForm_Shown;
			}
			appForm = null;
			ExitApplicationIfAllFormsClosed();
		}

		private void appForm_Shown(object sender, EventArgs e)
		{
			appForm.Shown -= appForm_Shown;
			appShown = true;
			if( delayElapsed && splash != null )
			{
				CloseSplash();
			}
		}

		private void Application_Idle_Hidden_Form_Done(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Idle -= Application_Idle_Hidden_Form_Done;
			appForm = CreateApplicationInitialForm();
			if( appForm != null )
			{
				appForm.Shown += appForm_Shown;
				appForm.FormClosed += appForm_FormClosed;
				appForm.Show();
			}
			else
			{
				// A missing initial form counts as shown, so the splash can close as soon as its
				// delay elapses.
				appShown = true;
				// Without a splash, delayElapsed is already true, so PostCloseSplash and the exit
				// check still run.
				if( delayElapsed )
				{
					CloseSplash();
				}
			}
		}

		private void Application_Idle_Splash_Done(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Idle -= Application_Idle_Splash_Done;

			hiddenAppForm = CreateHiddenAppForm();
			if( hiddenAppForm != null )
			{
				hiddenAppForm.FormClosed += hiddenAppForm_FormClosed;
				hiddenAppForm.Show();

				System.Windows.Forms.Application.Idle += Application_Idle_Hidden_Form_Done;
			}
			else
			{
				// With no hidden form, this step runs immediately instead of waiting for another
				// idle tick.
				Application_Idle_Hidden_Form_Done(sender, e);
			}
		}

		private void hiddenAppForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			hiddenAppForm.FormClosed -= hiddenAppForm_FormClosed;
			hiddenAppForm = null;
			ExitApplicationIfAllFormsClosed();
		}

		private void splash_OnDelayElapsed(object sender, EventArgs e)
		{
			delayElapsed = true;
			splash.OnDelayElapsed -= splash_OnDelayElapsed;
			if( appShown )
			{
				CloseSplash();
			}
		}

		private void splash_OnInitialEffectDone(object sender, EventArgs e)
		{
			splash.OnInitialEffectDone -= splash_OnInitialEffectDone;
			// Form creation is deferred until the message queue is empty, which also moves it onto
			// the next stage of the sequence.
			System.Windows.Forms.Application.Idle += Application_Idle_Splash_Done;
		}
	}
}
