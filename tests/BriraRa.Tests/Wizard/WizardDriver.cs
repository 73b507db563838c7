using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BriraRa.Common.Commands;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Infragistics.Win.UltraWinGrid;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>
    /// Shows the real wizard and drives it as a user would; a timer answers the modal windows it opens
    /// (message boxes, file dialogs, the password form; the innermost one first) and keeps what they said.
    /// </summary>
    internal sealed class WizardDriver : IDisposable
    {
        public readonly DeviceConfigurationWizard Wizard;
        public readonly List<string> Messages = new List<string>();
        /// <summary>Fills a modal window and returns the text of the button to click.</summary>
        public Func<Form, string> Answer;
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly HashSet<Form> answering = new HashSet<Form>();

        /// <param name="appContext">The application context the wizard runs under (made before it); by default the program's.</param>
        public WizardDriver(string fileToOpen = null, Func<Form, string> answer = null, ConfiguratorAppContext appContext = null)
        {
            Answer = answer ?? (form => "OK");
            if (appContext == null)
                new ConfiguratorAppContext(null);
            Wizard = new DeviceConfigurationWizard(true, fileToOpen);
            timer.Tick += (sender, e) =>
            {
                // Answered out of the tick (Mono's timer does not tick inside its own tick), so that the windows an
                // answer opens get their own answers while this one waits.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Wizard && f.Visible && f.Modal && !answering.Contains(f)).Reverse().Take(1).ToList())
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
                    answering.Add(form);
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        string button = Answer(form);
                        All<Button>(form).First(b => b.Text.Replace("&", "") == button).PerformClick();
                        answering.Remove(form);
                    }));
                }
            };
            timer.Start();
            Wizard.Show();
        }

        public WizardPage Page { get { return Wizard.ActivePage; } }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            return parent.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(All<T>(c)));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public T Get<T>(string name) where T : Control
        {
            return Find<T>(Page, name);
        }

        /// <summary>Types a path into an open file dialog; returns its Open button.</summary>
        public static string Choose(Form fileDialog, string path)
        {
            All<ComboBox>(fileDialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            return "Open";
        }

        public void Next()
        {
            Wizard.PressButton(WizardButtons.Next);
            Application.DoEvents();
        }

        /// <summary>Pumps messages until done (the welcome page opens files on a timer), for two seconds at most.</summary>
        public void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public void WaitFor<T>() where T : WizardPage
        {
            PumpUntil(() => Page is T);
            Assert.IsType<T>(Page);
        }

        /// <summary>From the welcome page, chooses the product and serial number on the next page.</summary>
        public void Identify(ProductId product, int serial)
        {
            Next();
            var products = Get<ListView>("listViewProducts");
            products.Items.Cast<ListViewItem>().Single(i => ((AbstractDevicesFeatures)i.Tag).ProductId == product).Selected = true;
            var serialBox = Get<NumericUpDown>("numericUpDownSerial");
            serialBox.Focus();
            serialBox.Value = serial;
            Next();
        }

        /// <summary>Follows a link of the page, or else of the wizard (Options, Units, ...).</summary>
        public void Follow(string linkName)
        {
            Follow(Page.Controls.Find(linkName, true).Cast<LinkLabel>().SingleOrDefault() ?? Find<LinkLabel>(Wizard, linkName));
        }

        /// <summary>Presses Space on a link, as a user does to follow it from the keyboard.</summary>
        public static void Follow(LinkLabel link)
        {
            link.Focus();
            Press(link, Keys.Space);
        }

        /// <summary>Clicks a cell of a grid (a link in it is followed, a list cell drops its list down).</summary>
        public static void Click(UltraGrid grid, UltraGridRow row, string columnKey)
        {
            var view = All<DataGridView>(grid).Single();
            Raise(view, "OnCellClick", new DataGridViewCellEventArgs(view.Columns[columnKey].Index, row.VisibleIndex));
        }

        /// <summary>Raises an event of a grid's view as the mouse does, through the view's protected On... method.</summary>
        public static void Raise(DataGridView view, string method, EventArgs e)
        {
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { e });
        }

        /// <summary>Presses a key in a control as the message loop hands it on: first to the form's dialog keys, then to the control.</summary>
        public static void Press(Control control, Keys key)
        {
            Message down = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (control.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { down });
            Application.DoEvents();
        }

        /// <summary>Chooses an item in the drop-down list of a grid's list cell.</summary>
        public static void Pick(UltraGrid grid, UltraGridRow row, string columnKey, string item)
        {
            Click(grid, row, columnKey);
            var list = All<ListBox>(grid).Single(l => l.Visible);
            list.SelectedIndex = list.Items.IndexOf(item);
        }

        /// <summary>Types a value in a cell and leaves the row, as a user does.</summary>
        public static void SetCell(UltraGridRow row, string column, object value)
        {
            row.Cells[column].Value = value;
            row.Update();
        }

        /// <summary>Chooses the folder with the page's Browse button and its folder dialog.</summary>
        public void Browse(string folder)
        {
            Func<Form, string> answer = Answer;
            Answer = form => Choose(form, Path.Combine(folder, "Folder"));
            Get<Button>("buttonBrowse").PerformClick();
            Answer = answer;
        }

        /// <summary>Goes on through the pages, with what each needs to go on, up to the page of type T.</summary>
        public void NextUpTo<T>(string folder, Action<WizardPage> fill = null) where T : WizardPage
        {
            while (!(Page is T))
            {
                WizardPage page = Page;
                if (page is LCDSetup && Get<ComboBox>("comboBoxTimeZone").SelectedItem == null)
                {
                    var zones = Get<ComboBox>("comboBoxTimeZone");
                    zones.Focus();
                    zones.SelectedItem = zones.Items.Cast<TimeZoneInfo>().First(z => z.BaseUtcOffset == TimeSpan.FromHours(1));
                }
                if (page is SelectFolder)
                    Browse(folder);
                if (fill != null)
                    fill(page);
                Next();
                Assert.NotSame(page, Page);
            }
        }

        /// <summary>Makes a new configuration for a product and saves it in the folder; returns its file.</summary>
        public static string Create(ProductId product, int serial, string name, string folder, Action<WizardPage> fill = null)
        {
            using (var driver = new WizardDriver())
            {
                driver.Identify(product, serial);
                driver.Get<TextBox>("textBoxDeviceName").Text = name;
                driver.NextUpTo<CompletePage>(folder, fill);
                driver.Wizard.PressButton(WizardButtons.Finish);
                return Directory.GetFiles(folder).Single(f => f.Contains(serial.ToString()));
            }
        }

        /// <summary>Fills the LCD page so that the configuration is protected by the password.</summary>
        public static Action<WizardPage> Password(string password)
        {
            return page =>
            {
                if (!(page is LCDSetup)) return;
                Find<CheckBox>(page, "checkBoxPassword").Checked = true;
                Find<TextBox>(page, "textBoxPassword").Text = password;
                Find<TextBox>(page, "textBoxConfirmPassword").Text = password;
            };
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static DeviceConfiguration Load(string fileName)
        {
            var configuration = new DeviceConfiguration();
            DateTime? time;
            bool unknownBlocks;
            configuration.LoadSettings(fileName, true, out time, out unknownBlocks);
            return configuration;
        }

        public void Dispose()
        {
            timer.Dispose();
            if (!Wizard.IsDisposed)
                Wizard.Close();
            Wizard.Dispose();
        }
    }

    /// <summary>The program's context with some commands on, as a technician's licence would have them.</summary>
    internal sealed class CommandsContext : ConfiguratorAppContext
    {
        private readonly CommandGroups[] enabled;

        public CommandsContext(params CommandGroups[] enabled) : base(null) { this.enabled = enabled; }

        public override bool IsCommandEnabled(CommandGroups group) { return enabled.Contains(group); }
    }
}
