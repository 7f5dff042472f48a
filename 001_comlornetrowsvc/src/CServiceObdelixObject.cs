/*
 * Wraps the SOAP client for object operations with tracing and a fixed object id. Each execX
 * method opens a trace step, calls the wire method X with the stored object id as publicName, then
 * closes the step. X opens a nested step, sends the request through Invoke with
 * CObdelixCallingContextValue attached as a SOAP header, and passes the returned array to
 * traceEndStep, which closes the inner step and takes element 0 as the result. The endpoint,
 * tracing flag, viewer, object id and header are set at construction and shared by every call on
 * the instance.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Text;

namespace com.lornetro.wsvc
{
    public class CServiceObdelixObject : com.lornetro.wsvc.obj.CObdelixObjectXmlService
    {
        /// <summary>
        /// Each wire method's SoapHeaderAttribute names this field as a string, so renaming the
        /// field means changing every one of those attributes as well.
        /// </summary>
        public CObdelixCallingContext CObdelixCallingContextValue;

        /// <summary>
        /// Equals the path tail of the default endpoint that the base constructor sets; this class
        /// does not read it.
        /// </summary>
        public static string URL_SUBPATH = "/services/CObdelixObjectXml";

        /// <summary>
        /// Captured once in the constructor, and every trace call here checks this flag rather than
        /// isTraceOn, so a later change in the viewer's tracing is not seen.
        /// </summary>
        private bool pActivityViewerOn;
        private CActivityViewer pActivityViewer;
        /// <summary>
        /// Sent as publicName by every exec method.
        /// </summary>
        private string pObjId;

        public CServiceObdelixObject(CActivityViewer aActivityViewer, string aObjId, string aUrl, CObdelixCallingContext aCtx)
            : base()
        {
            // Replaces the default endpoint, which the base constructor assigns before this body
            // runs.
            this.Url = aUrl;

            pActivityViewerOn = aActivityViewer != null && aActivityViewer.isTraceOn();
            pActivityViewer = aActivityViewer;

            pObjId = aObjId;

            CObdelixCallingContextValue = aCtx;

            // The User-Agent header carries the full name of the runtime type.
            UserAgent = GetType().FullName;
            // Request bodies are encoded as UTF-8.
            RequestEncoding = Encoding.UTF8;

            if (pActivityViewerOn) pActivityViewer.traceWrite("new CServiceObdelixObject ok");
        }

        /// <summary>
        /// Closes the step opened by a wire method. It returns null when results is null or empty;
        /// otherwise element 0 must be a CObdelixResultXml or the cast throws.
        /// </summary>
        private CObdelixResultXml traceEndStep(object[] results)
        {
            CObdelixResultXml result = null;
            // Even with tracing on, only whether results exist and their count are written, not
            // their content.
            if (pActivityViewerOn) pActivityViewer.traceWriteDescr("Results.exists", (results != null).ToString());
            if (results != null)
            {
                if (pActivityViewerOn) pActivityViewer.traceWriteDescr("Results.size", results.Length.ToString());
                // A null or empty array leaves result null.
                if (results.Length > 0) result = ((CObdelixResultXml)results[0]);
            }
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return result;
        }

        public CObdelixResultXml execActionObject(string actionCode, string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execActionObject");
            // With tracing on, a call writes "Begin execActionObject", "  Begin actionObject", "
            // Results.exists=[True]", "    Results.size=[1]", "  End actionObject", "End
            // execActionObject".
            CObdelixResultXml wRes = this.actionObject(pObjId, actionCode, objectXml);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/actionObject", ResponseElementName = "actionObjectResponse", RequestNamespace = "http://www.lornetro.com/WSS", ResponseNamespace = "http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("actionObjectReturn")]
        [PostFormExtension(traceon = true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml actionObject(string publicName, string actionCode, string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("actionObject");
            // The name passed to Invoke must match this method, which has no MessageName of its
            // own, and the array order must follow the parameter order. If Invoke throws, neither
            // step is popped, so later trace lines stay indented by the unclosed steps.
            object[] results = this.Invoke("actionObject", new object[] {
                        publicName,
                        actionCode,
                        objectXml});
            return traceEndStep(results);
        }



        /// <summary>
        /// Key-based variant; it resolves to the overload below because objectKeys is an array of
        /// CObdelixParamKeyValue.
        /// </summary>
        public CObdelixResultXml execActionObject(string actionCode, CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execActionObject");
            CObdelixResultXml wRes = this.actionObject(pObjId, actionCode, objectKeys);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        /// <summary>
        /// Carries the same SOAP action and response element names as the string overload, so both
        /// overloads send the same action.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/actionObject", ResponseElementName="actionObjectResponse", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("actionObjectReturn")]
        [PostFormExtension(traceon=true)]
        [System.Web.Services.WebMethodAttribute(MessageName="actionObject1")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml actionObject(string publicName, string actionCode, CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("actionObject");
            // Must equal the MessageName set above, not the plain method name.
            object[] results = this.Invoke("actionObject1", new object[] {
                        publicName,
                        actionCode,
                        objectKeys});
            return traceEndStep(results);
        }


        public CObdelixResultXml execDelete(CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execDelete");
            // Deletes by keys alone; no object XML is sent.
            CObdelixResultXml wRes = this.delete(pObjId, objectKeys);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/delete", ResponseElementName="deleteResponse", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteReturn")]
        [PostFormExtension(traceon=true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml delete(string publicName, CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("delete");
            // Sends the public name and then the keys, in parameter order.
            object[] results = this.Invoke("delete", new object[] {
                        publicName,
                        objectKeys});
            return traceEndStep(results);
        }


        public CObdelixResultXml execGetDescription()
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execGetDescription");
            // Only the stored object id is sent.
            CObdelixResultXml wRes = this.getDescription(pObjId);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/getDescription", ResponseElementName = "getDescriptionResponse", RequestNamespace = "http://www.lornetro.com/WSS", ResponseNamespace = "http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDescriptionReturn")]
        [PostFormExtension(traceon = true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml getDescription(string publicName)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("getDescription");
            object[] results = this.Invoke("getDescription", new object[] {
                        publicName});
            return traceEndStep(results);
        }


        public CObdelixResultXml execModify(CObdelixParamKeyValue[] objectKeys, string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execModify");
            // Sends the keys that pick the object together with its new XML.
            CObdelixResultXml wRes = this.modify(pObjId, objectKeys, objectXml);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/modify", ResponseElementName="modifyResponse", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("modifyReturn")]
        [PostFormExtension(traceon=true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml modify(string publicName, CObdelixParamKeyValue[] objectKeys, string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("modify");
            object[] results = this.Invoke("modify", new object[] {
                        publicName,
                        objectKeys,
                        objectXml});
            return traceEndStep(results);
        }

        public CObdelixResultXml execRead(CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execRead");
            // Reads the object that the keys pick.
            CObdelixResultXml wRes = this.read(pObjId, objectKeys);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/read", ResponseElementName = "readResponse", RequestNamespace = "http://www.lornetro.com/WSS", ResponseNamespace = "http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("readReturn")]
        [PostFormExtension(traceon = true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml read(string publicName, CObdelixParamKeyValue[] objectKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("read");
            object[] results = this.Invoke("read", new object[] {
                        publicName,
                        objectKeys});
            return traceEndStep(results);
        }


        public CObdelixResultXml execSave(string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execSave");
            // Sends the whole object XML, with no keys.
            CObdelixResultXml wRes = this.save(pObjId, objectXml);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/save", ResponseElementName="saveResponse", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveReturn")]
        [PostFormExtension(traceon=true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml save(string publicName, string objectXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("save");
            object[] results = this.Invoke("save", new object[] {
                        publicName,
                        objectXml});
            return traceEndStep(results);
        }

        public CObdelixResultXml execDeleteLines(CObdelixParamKeyValue[] objectKeys, string blocKey, string[] lineKey)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execDeleteLines");
            // Passes lineKey into the lineKeys parameter: several line keys under one block key.
            CObdelixResultXml wRes = this.deleteLines(pObjId, objectKeys, blocKey, lineKey);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/deleteLines", ResponseElementName="deleteLinesResponse", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteLinesReturn")]
        [PostFormExtension(traceon=true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml deleteLines(string publicName, CObdelixParamKeyValue[] objectKeys, string blocKey, string[] lineKeys)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("deleteLines");
            // Order: public name, object keys, block key, line key array.
            object[] results = this.Invoke("deleteLines", new object[] {
                        publicName,
                        objectKeys,
                        blocKey,
                        lineKeys});
            return traceEndStep(results);
        }

        public CObdelixResultXml execInsertLines(CObdelixParamKeyValue[] objectKeys, string blocKey, string lineKey, string lineXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("execInsertLines");
            // Sends one line key and one line's XML under a block key.
            CObdelixResultXml wRes = this.insertLines(pObjId, objectKeys, blocKey, lineKey, lineXml);
            if (pActivityViewerOn) pActivityViewer.traceEndStep();
            return wRes;
        }
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/insertLines", ResponseElementName = "insertLinesResponse", RequestNamespace = "http://www.lornetro.com/WSS", ResponseNamespace = "http://www.lornetro.com/WSS")]
        [return: System.Xml.Serialization.SoapElementAttribute("insertLinesReturn")]
        [PostFormExtension(traceon = true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
        public CObdelixResultXml insertLines(string publicName, CObdelixParamKeyValue[] objectKeys, string blocKey, string lineKey, string lineXml)
        {
            if (pActivityViewerOn) pActivityViewer.traceBeginStep("insertLines");
            // Order: public name, object keys, block key, line key, line XML.
            object[] results = this.Invoke("insertLines", new object[] {
                        publicName,
                        objectKeys,
                        blocKey,
                        lineKey,
                        lineXml});
            return traceEndStep(results);
        }
    }
}
