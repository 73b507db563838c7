/*
 * The messages of the MileTec web service (ClientServiceSoap), as wrapped SOAP message contracts:
 * each request is the operation's element holding its parameters, each response the operation's
 * "Response" element holding its result. The account's user name and password go with every
 * request, so the service keeps no session.
 */
using System.ServiceModel;
using BriraRa.MileTec.Client.Models;

namespace BriraRa.MileTec.Client.ClientService
{
    [MessageContract(WrapperName = "HelloWorld", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class HelloWorldRequest
    {
    }

    [MessageContract(WrapperName = "HelloWorldResponse", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class HelloWorldResponse
    {
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public string HelloWorldResult;
    }

    [MessageContract(WrapperName = "AuthenticateUser", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class AuthenticateUserRequest
    {
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 1)]
        public string password;
    }

    [MessageContract(WrapperName = "AuthenticateUserResponse", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class AuthenticateUserResponse
    {
        /// <summary>
        /// True when the server knows the user and the password matches.
        /// </summary>
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public bool AuthenticateUserResult;
    }

    [MessageContract(WrapperName = "GetListOfFile", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class GetListOfFileRequest
    {
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 1)]
        public string password;
    }

    [MessageContract(WrapperName = "GetListOfFileResponse", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class GetListOfFileResponse
    {
        /// <summary>
        /// The configuration files the user may download, each with the address to download it from.
        /// </summary>
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public ConfigurationFileMermaid[] GetListOfFileResult;
    }

    [MessageContract(WrapperName = "UploadFileConfiguration", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class UploadFileConfigurationRequest
    {
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public string userName;

        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 1)]
        public string password;

        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 2)]
        public string fileName;

        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 3)]
        public byte[] fileData;
    }

    [MessageContract(WrapperName = "UploadFileConfigurationResponse", WrapperNamespace = ClientServiceNamespace.Value, IsWrapped = true)]
    public class UploadFileConfigurationResponse
    {
        /// <summary>
        /// False when the user may not upload configuration files.
        /// </summary>
        [MessageBodyMember(Namespace = ClientServiceNamespace.Value, Order = 0)]
        public bool UploadFileConfigurationResult;
    }

    internal static class ClientServiceNamespace
    {
        public const string Value = "http://maps.brirara.example/ClientService";
    }
}
