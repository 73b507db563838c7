/*
 * Runs login, browsing, opening and uploading of configurations against a real server process,
 * which IClassFixture shares among all tests of the class. The fixture writes a user list and
 * three configuration files into a fresh folder and picks a free loopback port. It then starts
 * MileTecServer.exe under mono with that folder and address, waits for its first output line, and
 * points the client settings at the server. Tests reach the server through the welcome page link,
 * the SelectFolder page or the options form, and answer dialogs with callbacks that fill the login
 * or password forms. PumpUntil keeps the message loop running until the server's reply shows up on
 * the page. Dispose kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BriraRa.BraveTia;
using BriraRa.BraveTia.Configurator;
using BriraRa.Controls.Grid;
using BriraRa.Controls.Options;
using BriraRa.DevicesConfigurator;
using BriraRa.MileTec.Client;
using BriraRa.MileTec.Client.Forms;
using BriraRa.Project.Products;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>
    /// The MileTec server stand-in, started as the README says on a free port of 127.0.0.1, with three users
    /// (bob may not upload) and three configurations of anna's (the last protected by a password); the client's settings point at it.
    /// </summary>
    public sealed class MileTecServerFixture : IDisposable
    {
        /// <summary>
        /// Root folder of the server's data: it holds the user list and one subfolder per user,
        /// into which uploads are written.
        /// </summary>
        public readonly string Folder = WizardDriver.NewFolder();
        private readonly Process server;

        public MileTecServerFixture()
        {
            // Each line holds a user name and a password, and the third line adds readonly, which
            // marks the user who may not upload.
            File.WriteAllLines(Path.Combine(Folder, "users.txt"), new[] { "anna secret", "carl key", "bob pw readonly" });
            // The three configurations below are written into the first user's subfolder, which is
            // the list the tests browse.
            string files = Directory.CreateDirectory(Path.Combine(Folder, "anna")).FullName;
            WizardDriver.Create(ProductId.EE400, 150123, "North", files);
            WizardDriver.Create(ProductId.EE400, 150124, "South", files);
            WizardDriver.Create(ProductId.PressureMaid, 154125, "West", files, WizardDriver.Password("12341"));

            // Binding to port 0 makes the system assign a free port, which is read back before the
            // listener is stopped so that the server can bind it itself.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/MileTec/";
            port.Stop();
            var listening = new ManualResetEventSlim();
            string exe = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "MileTecServer.exe");
            // The arguments are the quoted path of the executable, which sits next to the test
            // assembly, then the quoted data folder and then the base address. Output is
            // redirected so that the fixture can tell when the server has started.
            server = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Folder + "\" " + address)
            {
                UseShellExecute = false, RedirectStandardOutput = true
            } };
            // The first output line of any kind is taken as the sign that the server is listening.
            server.OutputDataReceived += (sender, e) => listening.Set();
            server.Start();
            server.BeginOutputReadLine();
            // Wait returns false after 10000 ms without output, and the assertion then fails the
            // fixture.
            Assert.True(listening.Wait(10000));
            // The client's server address is the base address followed by ClientService.asmx.
            MileTecClientSettings.Default.ServerAddress = address + "ClientService.asmx";
        }

        public void Dispose()
        {
            // The server is stopped with Kill, and it is not asked to shut down first.
            server.Kill();
            server.Dispose();
        }
    }

    public class MileTecTests : IClassFixture<MileTecServerFixture>
    {
        private readonly MileTecServerFixture server;

        public MileTecTests(MileTecServerFixture server)
        {
            this.server = server;
        }

        /// <summary>Follows the welcome page's MileTec link and logs in; pumps until the status says so.</summary>
        private static WizardDriver LogIn(string user, string password, string status)
        {
            // The returned driver is not disposed here, so the caller owns it and disposes it with
            // a using block.
            var driver = new WizardDriver();
            driver.Follow("linkLabelOpenFromMileTecFiles");
            driver.WaitFor<MileTecConnection>();
            driver.Get<TextBox>("textBoxUser").Text = user;
            driver.Get<TextBox>("textBoxPassword").Text = password;
            driver.Next();
            // The login runs against the server while the page stays open, so messages are pumped
            // until the status label shows the expected text, whether success or refusal.
            driver.PumpUntil(() => driver.Get<Label>("labelStatus").Text == status);
            return driver;
        }

        [Theory]
        [InlineData("secret", typeof(MileTecConfiguration), "Select the configuration to edit.")]
        [InlineData("wrong", typeof(MileTecConnection), "Access to MileTec was denied.")]
        public void AKnownUserLogsInAndAWrongPasswordIsRefused(string password, Type page, string status)
        {
            using (var driver = LogIn("anna", password, status))
            {
                Assert.Equal(page, driver.Page.GetType());
                Assert.Equal(status, driver.Get<Label>("labelStatus").Text);
            }
        }

        [Fact]
        public void TheUsersFilesAreListedAndTheChosenOneOpensInTheWizard()
        {
            using (var driver = LogIn("anna", "secret", "Select the configuration to edit."))
            {
                var grid = driver.Get<Grid>("gridListFileConfiguration");
                // The three files are listed in the order they were created, identified by their
                // serial numbers.
                Assert.Equal(new object[] { 150123, 150124, 154125 }, grid.Rows.Cast<UltraGridRow>().Select(row => row.Cells["SerialNumber"].Value));

                // Row 1 is the second file, serial 150124, which was created with the device name
                // "South".
                grid.Rows[1].Selected = true;
                driver.Next();

                driver.WaitFor<GeneralInfo>();
                Assert.Equal("South", driver.Get<TextBox>("textBoxDeviceName").Text);
            }
        }

        [Fact]
        public void AProtectedFileStaysInTheListWithAWrongPasswordAndOpensWithItsPassword()
        {
            using (var driver = LogIn("anna", "secret", "Select the configuration to edit."))
            {
                string password = "11111";
                // The callback reads password when a dialog appears, so changing the local
                // variable later changes the answer to the next password form.
                driver.Answer = form =>
                {
                    if (form is FormCheckPassword)
                        WizardDriver.Find<TextBox>(form, "textBoxPassword").Text = password;
                    return "OK";
                };
                driver.Get<Grid>("gridListFileConfiguration").Rows[2].Selected = true;
                driver.Next();

                // Two messages are expected: the password form itself, and the refusal that
                // follows the wrong password "11111".
                driver.PumpUntil(() => driver.Messages.Count == 2);
                Assert.Equal(new[] { "FormCheckPassword", "The password is not valid." }, driver.Messages);
                Assert.IsType<MileTecConfiguration>(driver.Page);

                // The password the third file was created with; the next Next must open it.
                password = "12341";
                driver.Next();
                driver.WaitFor<GeneralInfo>();
                Assert.Equal("West", driver.Get<TextBox>("textBoxDeviceName").Text);
            }
        }

        [Theory]
        [InlineData("carl", "key", true)]
        [InlineData("bob", "pw", false)]
        public void AConfigurationSavedBySelectFolderIsSentToMileTecWhenTheUserMayUpload(string user, string password, bool sent)
        {
            string folder = WizardDriver.NewFolder();
            // Any login form is filled with the theory's credentials, and every dialog is answered
            // OK.
            Func<Form, string> answer = form =>
            {
                if (form is FormUserAuthentification)
                {
                    WizardDriver.Find<TextBox>(form, "textBoxUser").Text = user;
                    WizardDriver.Find<TextBox>(form, "textBoxPassword").Text = password;
                }
                return "OK";
            };
            using (var driver = new WizardDriver(null, answer))
            {
                driver.Identify(ProductId.PressureMaid, 154123);
                driver.Get<TextBox>("textBoxDeviceName").Text = "East";
                // Fills no pages on the way and stops on the SelectFolder page, where the folder
                // is then chosen with Browse.
                driver.NextUpTo<SelectFolder>(folder);
                driver.Browse(folder);
                // With this box ticked, Next asks for credentials through the user authentication
                // form before it uploads.
                driver.Get<CheckBox>("checkBoxSendToMileTec").Checked = true;

                driver.Next();

                // The authentication form must have been shown whether or not the user may upload.
                Assert.Contains("FormUserAuthentification", driver.Messages);
                Assert.Equal(sent ? typeof(CompletePage) : typeof(SelectFolder), driver.Page.GetType());
                // The file is saved locally in both cases, so the folder must hold exactly one
                // file.
                string saved = Directory.GetFiles(folder).Single();
                // An upload is expected in the user's subfolder of the server folder, under the
                // same file name as the local file.
                string onServer = Path.Combine(server.Folder, user, Path.GetFileName(saved));
                Assert.Equal(sent, File.Exists(onServer));
                // When sent, the server's copy must match the local file byte for byte; when
                // refused, the last message states why.
                if (sent)
                    Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(onServer));
                else
                    Assert.Equal("You are not authorized to upload this configuration.", driver.Messages.Last());
            }
        }

        [Fact]
        public void TheMileTecLinkOfTheConfiguratorTabLogsInAndShowsTheUser()
        {
            // Set inside the dialog callback while the options form is open; it stays null if that
            // form never appears, and the final check then fails.
            string shown = null;
            Func<Form, string> answer = form =>
            {
                if (form is FormUserAuthentification)
                {
                    WizardDriver.Find<TextBox>(form, "textBoxUser").Text = "carl";
                    WizardDriver.Find<TextBox>(form, "textBoxPassword").Text = "key";
                }
                var options = form as FormOptions;
                if (options != null)
                {
                    // Selects the tab that holds the link, and DoEvents lets the tab's controls be
                    // laid out before the link is followed.
                    options.SelectedTab = "Configurator";
                    Application.DoEvents();
                    // Following the link brings up the authentication form, which the same
                    // callback fills with the second user's credentials, and the label then shows
                    // that user.
                    WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelMileTec"));
                    shown = WizardDriver.Find<Label>(form, "labelUserValue").Text;
                }
                return "OK";
            };
            using (var driver = new WizardDriver(null, answer))
            {
                driver.Follow("linkLabelOptions");
            }

            Assert.Equal("carl", shown);
        }
    }
}
