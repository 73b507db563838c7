/*
 * Stand-in for the MileTec server, which can't be had: a small program that answers the operations of
 * the ClientServiceSoap web service (SOAP 1.1) that the configurator's MileTec client calls, on this
 * machine only. It keeps everything in a data folder:
 *   users.txt      a user a line: "name password", and "readonly" after them when the user may not upload
 *   devices.txt    optional, a device a line: "serial;location;city;project,project"
 *   <name>/        the user's configuration files: listed, served at the URLs listed, uploads stored there
 * Start: mono MileTecServer.exe <data folder> [address], the address by default http://127.0.0.1:8731/MileTec/
 * (the service at <address>ClientService.asmx, the files at <address>Files/<name>/<file>).
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace MileTecServer
{
    public static class Program
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace service = "http://maps.brirara.example/ClientService";

        private static string folder;
        private static string address;

        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: MileTecServer <data folder> [http://127.0.0.1:8731/MileTec/]");
                Environment.Exit(2);
            }
            folder = Path.GetFullPath(args[0]);
            address = args.Length > 1 ? args[1] : "http://127.0.0.1:8731/MileTec/";

            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("MileTec server at {0}, data in {1}", address, folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception);
                    Send(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(exception.Message));
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Substring(new Uri(address).AbsolutePath.Length);
            string[] parts = path.Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (context.Request.HttpMethod == "POST" && path == "ClientService.asmx")
            {
                XElement request = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
                Console.WriteLine("{0} {1}", request.Name.LocalName, (string)request.Element(service + "userName"));
                XElement result = Call(request);
                var envelope = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                    new XElement(soap + "Body", new XElement(service + (request.Name.LocalName + "Response"), result))));
                Send(context.Response, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
            }
            else if (context.Request.HttpMethod == "GET" && parts.Length == 3 && parts[0] == "Files" && File.Exists(UserFile(parts[1], parts[2])))
            {
                Console.WriteLine("GET {0}/{1}", parts[1], parts[2]);
                Send(context.Response, 200, "application/octet-stream", File.ReadAllBytes(UserFile(parts[1], parts[2])));
            }
            else
            {
                Send(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
        }

        /// <summary>
        /// Runs the operation the request names; returns its result element.
        /// </summary>
        private static XElement Call(XElement request)
        {
            string operation = request.Name.LocalName;
            string user = (string)request.Element(service + "userName");
            string[] account = FindAccount(user, (string)request.Element(service + "password"));
            XName result = service + (operation + "Result");
            switch (operation)
            {
                case "AuthenticateUser":
                    return new XElement(result, account != null);
                case "GetListOfFile":
                    return new XElement(result, account == null ? null : ListFiles(user));
                case "UploadFileConfiguration":
                    bool allowed = account != null && !(account.Length > 2 && account[2] == "readonly");
                    if (allowed)
                    {
                        Directory.CreateDirectory(Path.Combine(folder, user));
                        File.WriteAllBytes(UserFile(user, (string)request.Element(service + "fileName")),
                            Convert.FromBase64String((string)request.Element(service + "fileData")));
                    }
                    return new XElement(result, allowed);
                default:
                    throw new NotSupportedException("Unknown operation " + operation);
            }
        }

        /// <summary>
        /// The user's line of users.txt split in words, null when no line has this name and password.
        /// </summary>
        private static string[] FindAccount(string user, string password)
        {
            return File.ReadAllLines(Path.Combine(folder, "users.txt"))
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .FirstOrDefault(words => words.Length >= 2 && words[0] == user && words[1] == password);
        }

        /// <summary>
        /// The user's configuration files, described as ConfigurationFileMermaid: the serial number read from
        /// the file name (the configurator names files by product initials and serial number), the device's
        /// place from devices.txt.
        /// </summary>
        private static XElement[] ListFiles(string user)
        {
            string devicesFile = Path.Combine(folder, "devices.txt");
            string[][] devices = (File.Exists(devicesFile) ? File.ReadAllLines(devicesFile) : new string[0])
                .Select(line => line.Split(';')).Where(fields => fields.Length >= 4).ToArray();
            string userFolder = Path.Combine(folder, user);
            if (!Directory.Exists(userFolder))
            {
                return new XElement[0];
            }

            return Directory.GetFiles(userFolder, "*.mlcfg").OrderBy(f => f).Select(fileName =>
            {
                string name = Path.GetFileName(fileName);
                string digits = new string(Path.GetFileNameWithoutExtension(name).SkipWhile(c => !char.IsDigit(c)).ToArray());
                int serial;
                int.TryParse(digits, out serial);
                string[] device = devices.FirstOrDefault(fields => fields[0].Trim() == serial.ToString()) ?? new[] { "", "", "", "" };
                return new XElement(service + "ConfigurationFileMermaid",
                    new XElement(service + "SerialNumber", serial),
                    new XElement(service + "Location", device[1].Trim()),
                    new XElement(service + "City", device[2].Trim()),
                    new XElement(service + "Projects", device[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(project => new XElement(service + "string", project.Trim()))),
                    new XElement(service + "ModificationTime", XmlConvert.ToString(File.GetLastWriteTimeUtc(fileName), XmlDateTimeSerializationMode.Utc)),
                    new XElement(service + "URL", address + "Files/" + Uri.EscapeDataString(user) + "/" + Uri.EscapeDataString(name)),
                    new XElement(service + "FileName", name));
            }).ToArray();
        }

        /// <summary>
        /// A file of the user's folder; the name must be a plain file name.
        /// </summary>
        private static string UserFile(string user, string name)
        {
            if (Path.GetFileName(name) != name || Path.GetFileName(user) != user)
            {
                throw new ArgumentException("Invalid file name: " + name);
            }
            return Path.Combine(folder, user, name);
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
