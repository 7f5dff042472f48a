/*
 * SOAP client for sub-program operations. BeginrunXml/EndrunXml and
 * BegingetDescription/EndgetDescription start calls with BeginInvoke under the operation name and
 * finish them with EndInvoke, casting element 0 to CObdelixResultXml. The constructor sets a
 * default endpoint.
 */
namespace com.lornetro.wsvc.spgm
{
    /// <summary>
    /// Only the message type is registered, since no method here sends key/value pairs.
    /// </summary>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(com.lornetro.wsvc.CObdelixMessage))]
    [System.Web.Services.WebServiceBindingAttribute(Name="CObdelixSubProgramXmlSoapBinding", Namespace="http://www.lornetro.com/WSS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CObdelixSubProgramXmlService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public CObdelixSubProgramXmlService()
        {
            this.Url = "http://wsvc-host.example:1898/adxwsvc/services/CObdelixSubProgramXml";
        }

        /// <summary>
        /// Sends the public name and one input XML string.
        /// </summary>
        public System.IAsyncResult BeginrunXml(string publicName, string inputXml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("runXml", new object[] {
                        publicName,
                        inputXml}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EndrunXml(System.IAsyncResult asyncResult)
        {
            // Blocks until completion and rethrows a failed call; an empty result array throws on
            // element 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        public System.IAsyncResult BegingetDescription(string publicName, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getDescription", new object[] {
                        publicName}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EndgetDescription(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }
    }
}
