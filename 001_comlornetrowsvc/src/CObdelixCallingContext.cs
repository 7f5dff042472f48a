/*
 * Carries the caller's language, user, password, pool alias and request configuration as a SOAP
 * header that the object service proxy attaches to its calls. buildCallingContext copies the five
 * arguments into a new instance and, when a viewer is given and reports tracing on, wraps a dump
 * of it in a Begin/End trace step. dumpCallingContext renders one name=[value] pair per line, with
 * the password masked.
 */
using System.Text;
using System.Web.Services.Protocols;

namespace com.lornetro.wsvc
{
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://www.lornetro.com/WSS")]
    public class CObdelixCallingContext : SoapHeader
    {
        /// <summary>
        /// The XML serializer writes these public fields into the header by name, so renaming one
        /// changes what is sent.
        /// </summary>
        public string codeLang;
        public string codeUser;
        public string password;
        public string poolAlias;
        public string requestConfig;

        public static CObdelixCallingContext buildCallingContext(CActivityViewer aActivityViewer
                                                                , string aCodeLang
                                                                , string aCodeUser
                                                                , string aPassword
                                                                , string aPoolAlias
                                                                , string aRequestConfig)
        {
            // Evaluated once, so the step's begin and end are both written or both skipped.
            bool wTraceOn = aActivityViewer != null && aActivityViewer.isTraceOn();
            if (wTraceOn) aActivityViewer.traceBeginStep("buildCallingContext");

            CObdelixCallingContext wCallingContext = new CObdelixCallingContext();
            wCallingContext.codeLang = aCodeLang;
            wCallingContext.codeUser = aCodeUser;
            wCallingContext.password = aPassword;
            wCallingContext.poolAlias = aPoolAlias;
            wCallingContext.requestConfig = aRequestConfig;

            if (wTraceOn)
            {
                aActivityViewer.traceWrite(dumpCallingContext(wCallingContext));
                aActivityViewer.traceEndStep();
            }

            return wCallingContext;
        }

        public static string dumpCallingContext(CObdelixCallingContext aCtx)
        {
            StringBuilder wResSb = new StringBuilder();
            // A null field appends nothing and shows as empty brackets; aCtx itself must not be
            // null.
            wResSb.Append("codeLang=[").Append(aCtx.codeLang).Append(']');
            // The '\n' separators let traceWrite emit each pair as its own indented line.
            wResSb.Append('\n');
            wResSb.Append("codeUser=[").Append(aCtx.codeUser).Append(']');
            wResSb.Append('\n');
            // Any non-null password, even an empty one, prints as eight asterisks; a null one
            // prints as empty brackets.
            wResSb.Append("password=[").Append(aCtx.password == null ? null : "********").Append(']');
            wResSb.Append('\n');
            wResSb.Append("poolAlias=[").Append(aCtx.poolAlias).Append(']');
            wResSb.Append('\n');
            wResSb.Append("requestConfig=[").Append(aCtx.requestConfig).Append(']');
            return wResSb.ToString();
        }
    }
}
