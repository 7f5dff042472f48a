/*
 * Rewrites outgoing SOAP requests so that the child elements of the calling-context header carry
 * the tns: prefix, and buffers responses, tracing both when enabled. ChainStream swaps the network
 * stream for a memory stream. At AfterSerialize, PostForm reads the request from memory, rewrites
 * it and writes it to the network stream; at BeforeDeserialize, WriteInput copies the response
 * into memory and rewinds it for the deserializer. Tracing is chosen per method by the attribute's
 * traceon, which reaches Initialize through GetInitializer.
 */
namespace com.lornetro.wsvc {
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Xml.Serialization;
using System.IO;

// Implémente une extension de web-service standard

public class PostFormExtension : SoapExtension {
	/// <summary>
	/// No closing '&gt;' so the opening tag still matches when it carries attributes.
	/// </summary>
	private String TAGA = "<tns:CObdelixCallingContext";
	private String TAGB = "</tns:CObdelixCallingContext>";
	private String[] TAGS = new String[] { "codeLang", "codeUser", "password", "poolAlias", "requestConfig" };

	private bool pActivityViewerOn;
	private CActivityViewer pActivityViewer;
	private Stream oldStream;
	private Stream newStream;

	public PostFormExtension() {
	}

	/// <summary>
	/// Keeps the network stream and returns a buffer: the serializer writes the request into
	/// newStream, and the deserializer later reads the response from it.
	/// </summary>
	public override Stream ChainStream(Stream stream) {
		oldStream = stream;
		newStream = new MemoryStream();
		return newStream;
	}

	public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) {
		// Can use attribute properties to vary per-method behavior (see
		// SoapDocumentMethodAttribute).
		return ((PostFormExtensionAttribute)attribute).traceon;
	}

	/// <summary>
	/// Used when the extension is set for a whole service type rather than through the attribute;
	/// tracing is then off.
	/// </summary>
	public override Object GetInitializer(Type WebServiceType) {
		return false;
	}

	public override void Initialize(Object initializer) {
		pActivityViewerOn = (bool)initializer;
		if (pActivityViewerOn) {
			pActivityViewer = CActivityViewer.getPostFormActivityViewer();
			// traceon=true is not enough: a missing viewer, or one with tracing off, turns tracing
			// off again.
			pActivityViewerOn = pActivityViewer == null ? false : pActivityViewer.isTraceOn();
			if (pActivityViewerOn)
				pActivityViewer.traceWriteLine("PostFormExtension.Initialize OK");
		}
	}

	// traitement pour écrire le mot clé <header> dans les messages web-services
	public override void ProcessMessage(SoapMessage message) {
		switch (message.Stage) {
			case SoapMessageStage.BeforeSerialize: { // les objets inputXml sont deja creer
				if (pActivityViewerOn)
					AlterMessage(message);
				break;
			}
			case SoapMessageStage.AfterSerialize: {
				// mettre le stream au format texte AFTER
				PostForm(message);
				break;
			}
			case SoapMessageStage.BeforeDeserialize: { // stream des datas au format texte BEFORE BEFORE BEFORE
				WriteInput(message);
				break;
			}
			case SoapMessageStage.AfterDeserialize: {
				if (pActivityViewerOn)
					readMessage(message);
				break;
			}
			// All four stages are handled above, so this is reached only for a stage value outside
			// them.
			default: {
				throw new System.Exception("invalid stage");
			}
		}
	}

	// Alter le message avant transfert (affiche le message généré)
	public void AlterMessage(SoapMessage message) {
		if (pActivityViewerOn) {
			pActivityViewer.traceBeginStep("AlterMessage");
			dumpMessage(message);
			pActivityViewer.traceEndStep();
		}
	}

	// Modifier le message en retour (affiche le message généré)
	public void readMessage(SoapMessage message) {
		if (pActivityViewerOn) {
			pActivityViewer.traceBeginStep("readMessage");
			dumpMessage(message);
			pActivityViewer.traceEndStep();
		}
	}

	// afficher le message web (headers et GetReturnValue)
	private void dumpMessage(SoapMessage message) {
		if (pActivityViewerOn) {
			pActivityViewer.traceBeginStep("dumpMessage");
			// Only print this information before the message is serialized.
			if (message.Stage == SoapMessageStage.BeforeSerialize) {
				pActivityViewer.traceWriteDescr("message.Action", message.Action);
				pActivityViewer.traceWriteDescr("message.ContentEncoding", message.ContentEncoding);
				pActivityViewer.traceWriteDescr("message.ContentType", message.ContentType);
			}
			// Only print this information after the message is deserialized.
			if (message.Stage == SoapMessageStage.AfterDeserialize) {
				bool vComplex = message.GetReturnValue() != null;
				pActivityViewer.traceWriteDescr("message.hasReturnValue", vComplex.ToString());
			}
			// The URL the message is going to is printed in all cases.
			pActivityViewer.traceWriteDescr("message.Url", message.Url);
			SoapHeaderCollection vHeaders = message.Headers;
			if (vHeaders != null) {
				pActivityViewer.traceWriteDescr("hasHeaders", (vHeaders.Count > 0).ToString());
				System.Collections.IEnumerator vEnum = vHeaders.GetEnumerator();
				for (int i = 0; i < vHeaders.Count; i++) {
					vEnum.MoveNext();
					pActivityViewer.traceWriteDescr("header", vEnum.Current.GetType().FullName);
				}
			}
			pActivityViewer.traceEndStep();
		}
	}

	// mettre le flux dans le soapRequest
	public void PostForm(SoapMessage message) {
		if (pActivityViewerOn)
			pActivityViewer.traceBeginStep("PostForm");

		StringWriter vWriter = new StringWriter(new StringBuilder());
		// The serializer leaves the buffer at its end; without rewinding, the copy would read
		// nothing.
		newStream.Position = 0;
		Copy(newStream, vWriter);
		String vSoapRequest = PostFormCallingContext(vWriter.ToString());
		if (pActivityViewerOn)
			traceStream("SoapRequest", maskPassword(vSoapRequest));
		Copy(vSoapRequest, oldStream);
		if (pActivityViewerOn)
			pActivityViewer.traceEndStep();
	}

	// mettre le flux dans le soapRequest
	private String PostFormCallingContext(String aStream) {
		if (pActivityViewerOn)
			pActivityViewer.traceBeginStep("PostFormCallingContext");
		// Only the first context element is rewritten. Example: '<x/><tns:CObdelixCallingContext
		// a='1'><codeUser>u</codeUser></tns:CObdelixCallingContext>' gives vIndA=4. The slice from
		// there through the closing tag becomes '...<tns:codeUser>u</tns:codeUser>...' between the
		// unchanged prefix and suffix. If either tag is missing, the text is returned as is.
		int vIndA = aStream.IndexOf(TAGA);
		if (vIndA > -1) {
			int vIndB = aStream.IndexOf(TAGB, vIndA + TAGA.Length);
			if (vIndB > -1) {
				String vCtx = aStream.Substring(vIndA, (vIndB - vIndA) + TAGB.Length);
				if (pActivityViewerOn)
					pActivityViewer.traceWriteDescr("OldCC", maskPassword(vCtx));
				String vNewCtx = PostFormNameSpace(vCtx);
				if (pActivityViewerOn)
					pActivityViewer.traceWriteDescr("NewCC", maskPassword(vNewCtx));
				StringBuilder aSbOut = new StringBuilder();
				aSbOut.Append(aStream.Substring(0, vIndA));
				aSbOut.Append(vNewCtx);
				aSbOut.Append(aStream.Substring(vIndB + TAGB.Length));
				aStream = aSbOut.ToString();
			}
		}
		if (pActivityViewerOn)
			pActivityViewer.traceEndStep();
		return aStream;
	}

	// mettre le flux dans le soapRequest
	private String PostFormNameSpace(String aStream) {
		for (int i = 0; i < TAGS.Length; i++) {
			if (pActivityViewerOn)
				pActivityViewer.traceWriteDescr("Tag", TAGS[i]);
			// Matches by prefix, so any tag whose name starts with one of these also gets the
			// prefix. Tags already written as <tns:... do not match '<' + name and keep a single
			// prefix.
			aStream = aStream.Replace("<" + TAGS[i], "<tns:" + TAGS[i]).Replace("</" + TAGS[i], "</tns:" + TAGS[i]);
		}
		return aStream;
	}

	// masquer le mot de passe dans les traces
	private static String maskPassword(String aText) {
		// Example: '<tns:password>abc</tns:password>' becomes '<tns:password>***</tns:password>';
		// the optional tns: covers text both before and after PostFormNameSpace.
		return Regex.Replace(aText, "(<(?:tns:)?password[^>]*>)[^<]*(</(?:tns:)?password>)", "$1***$2");
	}

	private void traceStream(String aTitle, Stream aStream) {
		StringBuilder vSb = new StringBuilder();
		StringWriter vWriter = new StringWriter(vSb);
		// Rewinds and reads to the end, leaving the stream at its end, so callers that reuse it
		// must rewind again.
		aStream.Position = 0;
		Copy(aStream, vWriter);
		traceStream(aTitle, vSb.ToString());
	}

	private void traceStream(String aTitle, String aStream) {
		// Builds e.g. '** SoapRequest (120) at <time> : <text>', where the number is the character
		// count.
		StringBuilder vSb = new StringBuilder(aStream.Length + 128);
		vSb.Append("** ");
		vSb.Append(aTitle);
		vSb.Append(" (");
		vSb.Append(aStream.Length);
		vSb.Append(") at ");
		vSb.Append(System.DateTime.Now.ToLongTimeString());
		vSb.Append(" : ");
		vSb.Append(aStream);
		if (pActivityViewerOn) pActivityViewer.traceWrite(vSb.ToString());
	}

	// mettre le flux dans le soapResponse
	public void WriteInput(SoapMessage message) {
		if (pActivityViewerOn) pActivityViewer.traceBeginStep("WriteInput");
		Copy(oldStream, newStream);
		if (pActivityViewerOn)traceStream("SoapResponse", newStream);
		// Needed after the copy and after traceStream, which both leave the buffer at its end; the
		// deserializer reads from position 0.
		newStream.Position = 0;
		if (pActivityViewerOn) pActivityViewer.traceEndStep();
	}
	
	/// <summary>
	/// The reader and writer are flushed but not disposed; disposing them would also close the
	/// wrapped stream, which the framework still uses.
	/// </summary>
	private void Copy(Stream from, Stream to) {
		TextReader reader = new StreamReader(from);
		TextWriter writer = new StreamWriter(to);
		writer.Write(reader.ReadToEnd());
		writer.Flush();
	}

	private void Copy(Stream from, StringWriter to) {
		TextReader reader = new StreamReader(from);
		to.Write(reader.ReadToEnd());
		to.Flush();
	}

	private void Copy(String from, Stream to) {
		TextWriter writer = new StreamWriter(to);
		writer.Write(from);
		writer.Flush();
	}

}

/// <summary>
/// Applies only to methods; placing it on a proxy method makes the framework run PostFormExtension
/// for that call.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PostFormExtensionAttribute : SoapExtensionAttribute {

	private bool pActivityViewerOn;
	private int priority;

	public PostFormExtensionAttribute() {
	}

	public override Type ExtensionType {
		get { return typeof(PostFormExtension); }
	}

	public override int Priority {
		get { return priority; }
		set { priority = value; }
	}

	/// <summary>
	/// Per-method switch handed to the extension through GetInitializer(LogicalMethodInfo, ...).
	/// </summary>
	public bool traceon {
		get { return pActivityViewerOn; }
		set { pActivityViewerOn = value; }
	}

}
}
