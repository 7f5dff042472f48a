/*
 * Client proxy for a list-query SOAP service tied to one object identifier given at construction.
 * execQuery and getSpgmDescription each open a trace step and call query or getDescription. Those
 * two open a nested step, send the stored calling context as a SOAP header through Invoke, and
 * close their step in traceEndStep; the outer step is closed afterwards. One flag, fixed in the
 * constructor, gates every trace call, so begin and end steps stay paired.
 */
namespace com.lornetro.wsvc{
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services.Protocols;
using System.Text;
using com.lornetro.wsvc;
using com.lornetro.wsvc.list;

//
// Appel du service Web "CObdelixObjectList" (une instance de cette classe est unique pour chaque session)
//

public class CServiceObdelixObjectList : CObdelixObjectListXmlService {

	/// <summary>
	/// Endpoint path of this service; the constructor receives the full URL, so nothing in this
	/// class joins them.
	/// </summary>
	public static String URL_SUBPATH = "/services/CObdelixObjectListXml";

	private bool pActivityViewerOn;
	private CActivityViewer pActivityViewer;
	private String pObjId;
	/// <summary>
	/// Public because SoapHeaderAttribute names this member; its value goes out as the SOAP header
	/// of query and getDescription.
	/// </summary>
	public CObdelixCallingContext CObdelixCallingContextValue;

	// méthodes publiques
	public CServiceObdelixObjectList(CActivityViewer aActivityViewer, String aObjId, String aUrl, CObdelixCallingContext aCtx) {
		this.Url = aUrl;
		// A null viewer leaves tracing off, so no later trace call dereferences it; the flag is
		// read once, so later changes to the viewer's trace state are not seen.
		pActivityViewerOn = aActivityViewer==null ? false : aActivityViewer.isTraceOn();
		pActivityViewer = aActivityViewer;
		pObjId = aObjId;
		CObdelixCallingContextValue = aCtx;
		UserAgent = GetType().FullName;
		RequestEncoding = System.Text.Encoding.UTF8;
		if (pActivityViewerOn) pActivityViewer.traceWrite("new CObdelixObjectList ok");
	}

	/// <summary>
	/// Casts the first element of Invoke's result array and returns null for a null or empty array.
	/// For one result it returns that result, logs Results.exists=True and Results.size=1, and
	/// closes the step the caller began.
	/// </summary>
	private CObdelixResultXml traceEndStep(object[] results) {
		// consigner le résultat du web-service
		CObdelixResultXml vRes = null;
		if (pActivityViewerOn)
			pActivityViewer.traceWriteDescr("Results.exists", (results != null).ToString());
		if (results != null) {
			if (pActivityViewerOn) pActivityViewer.traceWriteDescr("Results.size", results.Length.ToString());
			if (results.Length > 0)
				vRes = (CObdelixResultXml)results[0];
		}
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return vRes;
	}

	// exécuter la requête d'interrogation
	public CObdelixResultXml execQuery(CObdelixParamKeyValue[] objectKeys, int aListSize) {
		// appeler le service web

		if (pActivityViewerOn) pActivityViewer.traceBeginStep("execQuery");
		// Nested call: query opens and closes its own step inside the execQuery step.
		CObdelixResultXml res = this.query(pObjId, objectKeys, aListSize);
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return res;
	}

    /// <remarks/>
    [PostFormExtensionAttribute(traceon=true)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/query", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS", ResponseElementName="queryResponse")]
    [return: System.Xml.Serialization.SoapElementAttribute("queryReturn")]
    public CObdelixResultXml query(string publicName, CObdelixParamKeyValue[] objectKeys, int listSize) {
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("query");
        object[] results = this.Invoke("query", new object[] {
                    publicName,
                    objectKeys,
                    listSize});
		// consigner le résultat du web-service
		return traceEndStep(results);
	}

	// lire les informations de description du sous-programme
	public CObdelixResultXml getSpgmDescription() {
		// appeler le service web

		if (pActivityViewerOn) pActivityViewer.traceBeginStep("getSpgmDescription");
		// Uses the object identifier given at construction, not a caller-supplied name.
		CObdelixResultXml res = getDescription(pObjId);
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return res;
	}

    /// <remarks/>
    [PostFormExtensionAttribute(traceon=false)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/getDescription", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS", ResponseElementName="getDescriptionResponse")]
    [return: System.Xml.Serialization.XmlElementAttribute("getDescriptionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public CObdelixResultXml getDescription(string publicName) {
		// This method's extension attribute has traceon=false, so only this proxy's own trace runs
		// here, without the extension's message dumps.
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("getDescription");
        object[] results = this.Invoke("getDescription", new object[] {
                    publicName});
		// consigner le résultat du web-service
		return traceEndStep(results);
	}
}
}
