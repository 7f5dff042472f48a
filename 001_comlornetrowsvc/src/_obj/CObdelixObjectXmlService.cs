/*
 * SOAP client base for object operations, offering asynchronous Begin/End pairs for save, delete,
 * read, modify, both action variants, line deletion, line insertion and description. Each Begin
 * method packs its arguments in declaration order into an array and starts the call through
 * BeginInvoke under an operation name. The matching End method finishes the call with EndInvoke
 * and casts element 0 to CObdelixResultXml. CServiceObdelixObject derives from this class and
 * passes the same operation names to Invoke for its synchronous, traced calls.
 */
namespace com.lornetro.wsvc.obj
{
    /// <summary>
    /// Registers the message and key/value types with the serializer so that instances and arrays
    /// of them can be written and read in SOAP encoding.
    /// </summary>
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(com.lornetro.wsvc.CObdelixMessage))]
    [System.Web.Services.WebServiceBindingAttribute(Name="CObdelixObjectXmlSoapBinding", Namespace="http://www.lornetro.com/WSS")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(com.lornetro.wsvc.CObdelixParamKeyValue))]
    public class CObdelixObjectXmlService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Defaults to a fixed endpoint; CServiceObdelixObject replaces it with the URL passed to
        /// its constructor.
        /// </summary>
        public CObdelixObjectXmlService()
        {
            this.Url = "http://wsvc-host.example:1898/adxwsvc/services/CObdelixObjectXml";
        }

        /// <summary>
        /// Returns at once; the callback runs when the call completes, and asyncState comes back
        /// through the result's AsyncState.
        /// </summary>
        public System.IAsyncResult Beginsave(string publicName, string objectXml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("save", new object[] {
                        publicName,
                        objectXml}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml Endsave(System.IAsyncResult asyncResult)
        {
            // Blocks until the call completes and rethrows any failure of the call; asyncResult
            // must come from the matching Begin call on this instance.
            object[] results = this.EndInvoke(asyncResult);
            // Reads element 0 directly, so an empty array throws.
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Sends the public name followed by the key array.
        /// </summary>
        public System.IAsyncResult Begindelete(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("delete", new object[] {
                        publicName,
                        objectKeys}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml Enddelete(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Same argument order as delete: public name, then keys.
        /// </summary>
        public System.IAsyncResult Beginread(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("read", new object[] {
                        publicName,
                        objectKeys}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml Endread(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Order: public name, keys, object XML.
        /// </summary>
        public System.IAsyncResult Beginmodify(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, string objectXml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("modify", new object[] {
                        publicName,
                        objectKeys,
                        objectXml}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml Endmodify(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// String variant, sent under the plain operation name.
        /// </summary>
        public System.IAsyncResult BeginactionObject(string publicName, string actionCode, string objectXml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("actionObject", new object[] {
                        publicName,
                        actionCode,
                        objectXml}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EndactionObject(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Key variant, sent under the name that CServiceObdelixObject gives it as its MessageName.
        /// </summary>
        public System.IAsyncResult BeginactionObject1(string publicName, string actionCode, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("actionObject1", new object[] {
                        publicName,
                        actionCode,
                        objectKeys}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EndactionObject1(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Order: public name, keys, block key, array of line keys.
        /// </summary>
        public System.IAsyncResult BegindeleteLines(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, string blocKey, string[] lineKeys, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("deleteLines", new object[] {
                        publicName,
                        objectKeys,
                        blocKey,
                        lineKeys}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EnddeleteLines(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Order: public name, keys, block key, one line key, line XML.
        /// </summary>
        public System.IAsyncResult BegininsertLines(string publicName, com.lornetro.wsvc.CObdelixParamKeyValue[] objectKeys, string blocKey, string lineKey, string lineXml, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("insertLines", new object[] {
                        publicName,
                        objectKeys,
                        blocKey,
                        lineKey,
                        lineXml}, callback, asyncState);
        }

        public com.lornetro.wsvc.CObdelixResultXml EndinsertLines(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((com.lornetro.wsvc.CObdelixResultXml)(results[0]));
        }

        /// <summary>
        /// Sends only the public name.
        /// </summary>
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
