/*
 * The MileTec client: talks to the MileTec web service through ClientServiceSoap (SOAP over HTTP) at
 * the account's server, or at the default address of the client's settings. It holds the account in
 * use and whether the server accepted it; a new account must be authenticated again.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using BriraRa.MileTec.Client.ClientService;
using BriraRa.MileTec.Client.Forms;
using BriraRa.MileTec.Client.Models;

namespace BriraRa.MileTec.Client
{
    public class Helper : IDisposable
    {
        /// <summary>
        /// The largest answer read from the service (lists of files).
        /// </summary>
        private const int maxReceivedMessageSize = 16 * 1024 * 1024;

        private MileTecConnectionInfo connectionInfo;
        private ChannelFactory<ClientServiceSoap> factory;
        private string factoryAddress;

        public static string DefaultServerDisplayName
        {
            get { return MileTecClientSettings.Default.DefaultServerAddress; }
        }

        /// <summary>
        /// The account in use; the one of the settings until another is set, or after null is set.
        /// </summary>
        public MileTecConnectionInfo ConnectionInfo
        {
            get
            {
                if (this.connectionInfo == null)
                {
                    this.connectionInfo = MileTecConnectionInfo.CreateFromSettings();
                }
                return this.connectionInfo;
            }
            set
            {
                if (!IsSameAccount(this.connectionInfo, value))
                {
                    this.IsValidated = false;
                }
                this.connectionInfo = value;
            }
        }

        /// <summary>
        /// Whether the server accepted the account in use.
        /// </summary>
        public bool IsValidated { get; private set; }

        /// <summary>
        /// Asks the server whether it accepts the account in use. Communication errors are thrown.
        /// </summary>
        public bool Authenticate()
        {
            MileTecConnectionInfo info = this.ConnectionInfo;
            AuthenticateUserResponse response = Call(service => service.AuthenticateUser(
                new AuthenticateUserRequest { userName = info.User, password = info.Password }));
            this.IsValidated = response.AuthenticateUserResult;
            return this.IsValidated;
        }

        /// <summary>
        /// Like <see cref="Authenticate"/>, false when the server can't be reached.
        /// </summary>
        public bool TryAuthenticate()
        {
            try
            {
                return Authenticate();
            }
            catch (CommunicationException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Lets the user choose the account and checks it with the server. When <paramref name="silent"/>
        /// is true and the server accepts the account in use, no dialog is shown.
        /// </summary>
        /// <returns>true when the server accepted the account.</returns>
        public bool Connect(IWin32Window owner, bool silent, bool saveConnectionInfo)
        {
            if (silent && TryAuthenticate())
            {
                if (saveConnectionInfo)
                {
                    this.ConnectionInfo.Save(this.ConnectionInfo.SavePassword);
                }
                return true;
            }

            using (var form = new FormUserAuthentification(this, saveConnectionInfo))
            {
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }

        public List<ConfigurationFileMermaid> GetListDeviceConfigFileModel()
        {
            MileTecConnectionInfo info = this.ConnectionInfo;
            GetListOfFileResponse response = Call(service => service.GetListOfFile(
                new GetListOfFileRequest { userName = info.User, password = info.Password }));
            return new List<ConfigurationFileMermaid>(response.GetListOfFileResult ?? new ConfigurationFileMermaid[0]);
        }

        /// <summary>
        /// Sends a configuration file to the server.
        /// </summary>
        /// <returns>false when the user may not upload configuration files.</returns>
        public bool Upload(string fileName, byte[] data)
        {
            MileTecConnectionInfo info = this.ConnectionInfo;
            UploadFileConfigurationResponse response = Call(service => service.UploadFileConfiguration(
                new UploadFileConfigurationRequest { userName = info.User, password = info.Password, fileName = fileName, fileData = data }));
            return response.UploadFileConfigurationResult;
        }

        public void Dispose()
        {
            CloseFactory();
        }

        private static bool IsSameAccount(MileTecConnectionInfo first, MileTecConnectionInfo second)
        {
            return first != null && second != null &&
                first.ServerAddress == second.ServerAddress &&
                first.User == second.User &&
                first.Password == second.Password;
        }

        private T Call<T>(Func<ClientServiceSoap, T> operation)
        {
            ClientServiceSoap service = GetFactory().CreateChannel();
            var channel = (IClientChannel)service;
            try
            {
                // Mono's HTTP stack resumes on the caller's synchronization context: called from the UI thread,
                // it would wait for itself until the timeout, so the call runs on the thread pool.
                T result = Task.Run(() => operation(service)).GetAwaiter().GetResult();
                channel.Close();
                return result;
            }
            catch
            {
                // Mono's aborted channel takes its factory's inner channel factory with it: a new factory next time.
                channel.Abort();
                CloseFactory();
                throw;
            }
        }

        private ChannelFactory<ClientServiceSoap> GetFactory()
        {
            string address = this.ConnectionInfo.ServerAddress;
            if (string.IsNullOrEmpty(address))
            {
                address = MileTecClientSettings.Default.DefaultServerAddress;
            }

            if (this.factory == null || this.factoryAddress != address)
            {
                CloseFactory();
                var binding = new BasicHttpBinding(address.StartsWith(Uri.UriSchemeHttps + ":", StringComparison.OrdinalIgnoreCase)
                    ? BasicHttpSecurityMode.Transport
                    : BasicHttpSecurityMode.None);
                binding.MaxReceivedMessageSize = maxReceivedMessageSize;
                binding.ReaderQuotas.MaxArrayLength = maxReceivedMessageSize;
                this.factory = new ChannelFactory<ClientServiceSoap>(binding, new EndpointAddress(address));
                this.factoryAddress = address;
            }
            return this.factory;
        }

        private void CloseFactory()
        {
            if (this.factory != null)
            {
                if (this.factory.State == CommunicationState.Faulted)
                {
                    this.factory.Abort();
                }
                else
                {
                    this.factory.Close();
                }
                this.factory = null;
            }
        }
    }
}
