/*
 * SOAP client for list operations. Beginquery/Endquery and BegingetDescription/EndgetDescription
 * pack their arguments in declaration order, start the call with BeginInvoke under the operation
 * name, and finish it with EndInvoke, casting element 0 to CObdelixResultXml. The constructor sets
 * a default endpoint.
 */
namespace com.lornetro.wsvc.list
{
    /// <summary>
    /// Registers message and key/value types with the serializer so that they can be sent and
    /// received in SOAP encoding.
    /// </summary>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(com.lornetro.wsvc.CObdelixMessage))]
    [System.Web.Services.WebServiceBindingAttribute(Name="CObdelixObjectListXmlSoapBinding", Namespace="http://www.lornetro.com/WSS")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(com.lornetro.wsvc.CObdelixParamKeyValue))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CObdelixObjectListXmlService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public CObdelixObjectListXmlService()
        {
            // Callers can assign Url afterwards to point the client at another endpoint.
            this.Url = "http://wsvc-host.example:1898/adxwsvc/services/CObdelixObjectListXml";
        }

        /// <summary>
        /// Sends the public name, the key array and an integer list size, in that order.
        /// </summary>
        public System.IAsyncResult Beginquery(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, int listSize, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("query", new object[] {
                        publicName,
                        objectKeys,
                        listSize}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the call completes; element 0 is cast without a length check, so an empty
        /// array throws.
        /// </summary>
        public com.lornetro.wsvc.CObdelixResultXml Endquery(System.IAsyncResult asyncResult)
        {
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
