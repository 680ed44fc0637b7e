using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace MiveDor.Converter.App.WebService
{
    /// <summary>
    /// Client of the Skyline website's External web service (External/External.asmx), in the form
    /// wsdl.exe generates. The form sets Url to the job's website for every job; each call posts a
    /// SOAP 1.1 request and throws if the website cannot be reached or answers with a fault.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ExternalSoap", Namespace = "http://tempuri.org/")]
    public partial class External : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/DocumentStatusChange", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DocumentStatusChange(Guid guid, int fileSize, int pageCount, string fileExtn, string status)
        {
            Invoke("DocumentStatusChange", new object[] { guid, fileSize, pageCount, fileExtn, status });
        }
    }
}
