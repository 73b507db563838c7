using System.Xml.Serialization;
using System;
using System.ServiceModel;


namespace BriraRa.MileTec.Client.ClientService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://maps.brirara.example/ClientService", ConfigurationName="ClientService.ClientServiceSoap")]
    public interface ClientServiceSoap
    {
        [OperationContractAttribute(Action="http://maps.brirara.example/ClientService/HelloWorld", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);

        [OperationContractAttribute(Action="http://maps.brirara.example/ClientService/AuthenticateUser", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request);

        [OperationContractAttribute(Action="http://maps.brirara.example/ClientService/GetListOfFile", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        GetListOfFileResponse GetListOfFile(GetListOfFileRequest request);

        [OperationContractAttribute(Action="http://maps.brirara.example/ClientService/UploadFileConfiguration", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        UploadFileConfigurationResponse UploadFileConfiguration(UploadFileConfigurationRequest request);
    }
}
