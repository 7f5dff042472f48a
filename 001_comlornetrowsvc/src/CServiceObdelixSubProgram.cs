namespace com.lornetro.wsvc{
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using com.lornetro.wsvc;
using com.lornetro.wsvc.spgm;

//
// Appel du service Web "CObdelixSubProgram" (une instance de cette classe est unique pour chaque session)
//

public class CServiceObdelixSubProgram:CObdelixSubProgramXmlService  {

	/// <summary>
	/// Appended to the server base address to form the Url passed to the constructor.
	/// </summary>
	public static String URL_SUBPATH = "/services/CObdelixSubProgramXml";

	private bool pActivityViewerOn;
	private CActivityViewer pActivityViewer;
	private String pSpgmId;
	public CObdelixCallingContext CObdelixCallingContextValue;

	// méthodes publiques
	public CServiceObdelixSubProgram(CActivityViewer aActivityViewer, String aSpgmId, String aUrl, CObdelixCallingContext aCtx) {
		this.Url = aUrl;
		// A null viewer disables tracing, and every later trace call checks this flag first.
		pActivityViewerOn = aActivityViewer==null ? false : aActivityViewer.isTraceOn();
		pActivityViewer = aActivityViewer;
		pSpgmId = aSpgmId;
		CObdelixCallingContextValue = aCtx;
		UserAgent = GetType().FullName;
		RequestEncoding = System.Text.Encoding.UTF8;
		if (pActivityViewerOn) pActivityViewer.traceWrite("new CObdelixSubProgram ok");
	}


	/// <summary>
	/// Returns the first result element cast to CObdelixResultXml, or null when no result array or an
	/// empty one came back, and ends the trace step begun by the caller.
	/// </summary>
	private CObdelixResultXml traceEndStep(object[] results) {
		// consigner le résultat du web-service
		CObdelixResultXml vRes = null;
		if (pActivityViewerOn) pActivityViewer.traceWriteDescr("Results.exists", (results != null).ToString());
		if (results != null) {
			if (pActivityViewerOn) pActivityViewer.traceWriteDescr("Results.size", results.Length.ToString());
			if (results.Length > 0)
				vRes = (CObdelixResultXml)results[0];
		}
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return vRes;
	}

	// exécuter le sous-programme avec des données XML
	public CObdelixResultXml execRun(String aDataXml) {
		// appeler le service web
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("execSpgm");
		// The subprogram name fixed at construction is sent as publicName.
		CObdelixResultXml res = runXml(pSpgmId, aDataXml);
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return res;
	}

    /// <remarks/>
    [PostFormExtensionAttribute(traceon=true)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/runXml", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS", ResponseElementName="runXmlResponse")]
    [return: System.Xml.Serialization.XmlElementAttribute("runXmlReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public virtual CObdelixResultXml runXml(string publicName, string inputXml) {
		// Each proxy call opens one step and traceEndStep closes it, keeping begin and end
		// balanced.
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("runXml");
        // Argument order must follow the runXml operation signature.
        object[] results = this.Invoke("runXml", new object[] {
                    publicName,
                    inputXml});
		// consigner le résultat du web-service
		return traceEndStep(results);
	}

	// lire les informations de description du sous-programme
	public CObdelixResultXml getSpgmDescription() {
		// appeler le service web
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("getSpgmDescription");
		// Uses the subprogram id given to the constructor.
		CObdelixResultXml res = getDescription(pSpgmId);
		// afficher le résultat de l'opération de lecture
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
		return res;
	}

    /// <remarks/>
    [PostFormExtensionAttribute(traceon=true)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("CObdelixCallingContextValue")]
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.lornetro.com/WSS/getDescription", RequestNamespace="http://www.lornetro.com/WSS", ResponseNamespace="http://www.lornetro.com/WSS", ResponseElementName="getDescriptionResponse")]
    [return: System.Xml.Serialization.XmlElementAttribute("getDescriptionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public CObdelixResultXml getDescription(string publicName) {
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("getDescription");
        object[] results = this.Invoke("getDescription", new object[] {
                    publicName});
		// consigner le résultat du web-service
		return traceEndStep(results);
	}

	// retourner la description d'une instance
	public override String ToString() {
		// Three lines, for example "Spgm=[X]", "url=[...]" and "hasCtx=[True]"; the calling
		// context itself, password included, is never printed.
		StringBuilder vRes = new StringBuilder();
		vRes.Append("Spgm=[").Append(pSpgmId).Append(']');
		vRes.Append('\n');
		vRes.Append("url=[").Append(base.Url).Append(']');
		vRes.Append('\n');
		vRes.Append("hasCtx=[").Append(CObdelixCallingContextValue != null).Append(']');
		return vRes.ToString();
	}

}
}
