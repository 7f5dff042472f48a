// Stand-in for the web-services server: a small in-memory host that answers the three wsvc
// services (objects, object lists, subprograms) over SOAP RPC/encoded, so that the clients can
// run without the real server. Subprogram logic lives in the real server: runXml echoes its input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace com.lornetro.wsvc.stubs
{
    public class CWsvcServer
    {
        private static readonly XNamespace SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ENC = "http://schemas.xmlsoap.org/soap/encoding/";
        private static readonly XNamespace TNS = "http://www.lornetro.com/WSS";
        private static readonly XNamespace XSI = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// The operations each service answers; any other, or a SOAPAction naming another, is a SOAP fault.
        /// </summary>
        private static readonly Dictionary<string, string[]> SERVICES = new Dictionary<string, string[]>
        {
            { "CObdelixObjectXml", new[] { "save", "read", "modify", "delete", "actionObject", "insertLines", "deleteLines", "getDescription" } },
            { "CObdelixObjectListXml", new[] { "query", "getDescription" } },
            { "CObdelixSubProgramXml", new[] { "runXml", "getDescription" } },
        };

        private HttpListener pListener = new HttpListener();
        private Dictionary<string, List<XElement>> pObjects = new Dictionary<string, List<XElement>>();

        /// <summary>
        /// aBaseUrl is the server's base, e.g. http://127.0.0.1:18980/adxwsvc/.
        /// </summary>
        public CWsvcServer(string aBaseUrl)
        {
            pListener.Prefixes.Add(aBaseUrl.TrimEnd('/') + "/services/");
        }

        public void start()
        {
            pListener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void stop() { pListener.Close(); }

        public static void Main(string[] aArgs)
        {
            if (aArgs.Length < 1)
            {
                Console.Error.WriteLine("usage: WsvcServer.exe <base url>, e.g. http://127.0.0.1:18980/adxwsvc/");
                Environment.Exit(2);
            }
            new CWsvcServer(aArgs[0]).start();
            Console.WriteLine("Stand-in web-services server listening on " + aArgs[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        private void serve()
        {
            while (pListener.IsListening)
            {
                HttpListenerContext wCtx;
                try { wCtx = pListener.GetContext(); }
                catch (Exception) { return; }
                string wService = wCtx.Request.Url.Segments.Last();
                string wText;
                using (StreamReader wReader = new StreamReader(wCtx.Request.InputStream, Encoding.UTF8)) wText = wReader.ReadToEnd();
                try
                {
                    if (!SERVICES.ContainsKey(wService))
                        wCtx.Response.StatusCode = 404;
                    else
                        reply(wCtx.Response, 200, call(wService, wCtx.Request.Headers["SOAPAction"], XDocument.Parse(wText)));
                }
                catch (Exception e)
                {
                    reply(wCtx.Response, 500, envelope(new XElement(SOAP + "Fault",
                        new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message), new XElement("detail"))));
                }
                wCtx.Response.Close();
            }
        }

        private static void reply(HttpListenerResponse aResponse, int aStatus, XElement aEnvelope)
        {
            byte[] wBytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + aEnvelope.ToString(SaveOptions.DisableFormatting));
            aResponse.StatusCode = aStatus;
            aResponse.ContentType = "text/xml; charset=utf-8";
            aResponse.ContentLength64 = wBytes.Length;
            aResponse.OutputStream.Write(wBytes, 0, wBytes.Length);
        }

        private static XElement envelope(XElement aBodyContent)
        {
            return new XElement(SOAP + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", SOAP), new XAttribute(XNamespace.Xmlns + "soapenc", ENC),
                new XAttribute(XNamespace.Xmlns + "tns", TNS), new XAttribute(XNamespace.Xmlns + "xsi", XSI),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XElement(SOAP + "Body", aBodyContent));
        }

        /// <summary>
        /// The element an href points to, or the element itself.
        /// </summary>
        private static XElement deref(XElement aBody, XElement aElement)
        {
            string wHref = (string)aElement.Attribute("href");
            return wHref == null ? aElement : aBody.Descendants().First(e => (string)e.Attribute("id") == wHref.Substring(1));
        }

        private XElement call(string aService, string aAction, XDocument aRequest)
        {
            XElement wBody = aRequest.Root.Element(SOAP + "Body");
            XElement wOp = wBody.Elements().First();
            string wName = wOp.Name.LocalName;
            if (!SERVICES[aService].Contains(wName))
                throw new InvalidOperationException("Unknown operation [" + wName + "] for service [" + aService + "]");
            if (aAction != null && aAction.Trim('"') != TNS.NamespaceName + "/" + wName)
                throw new InvalidOperationException("SOAPAction [" + aAction + "] does not match operation [" + wName + "]");
            Func<string, XElement> wArg = n => wOp.Element(n) == null ? null : deref(wBody, wOp.Element(n));
            CResult wRes;

            XElement wCtx = aRequest.Root.Element(SOAP + "Header")?.Element(TNS + "CObdelixCallingContext");
            string wMissing = string.Join(", ", new[] { "codeUser", "poolAlias" }.Where(f => string.IsNullOrEmpty((string)wCtx?.Element(TNS + f))));
            if (wMissing.Length > 0)
                wRes = new CResult(0, "Calling context without " + wMissing, null);
            else
                lock (pObjects)
                    wRes = run(aService, wName, (wArg("objectKeys")?.Elements() ?? new XElement[0]).Select(i => deref(wBody, i))
                        .Select(k => new KeyValuePair<string, string>((string)k.Element("key"), (string)k.Element("value"))).ToList(), wArg);

            XElement wMessages = new XElement("messages", new XAttribute(XSI + "type", "soapenc:Array"),
                new XAttribute(ENC + "arrayType", "tns:CObdelixMessage[" + (wRes.pMessage == null ? 0 : 1) + "]"));
            if (wRes.pMessage != null)
                wMessages.Add(new XElement("item", new XAttribute(XSI + "type", "tns:CObdelixMessage"),
                    typed("message", wRes.pMessage), typed("type", wRes.pStatus == 1 ? "1" : "3")));
            return envelope(new XElement(TNS + (wName + "Response"), new XElement(wName + "Return",
                new XAttribute(XSI + "type", "tns:CObdelixResultXml"), wMessages,
                wRes.pXml == null ? null : typed("resultXml", wRes.pXml), typed("status", wRes.pStatus.ToString(), "xsd:int"))));
        }

        private static XElement typed(string aName, string aValue, string aType = "xsd:string")
        {
            return new XElement(aName, new XAttribute(XSI + "type", aType), aValue);
        }

        private CResult run(string aService, string aOp, List<KeyValuePair<string, string>> aKeys, Func<string, XElement> aParam)
        {
            Func<string, string> wText = n => (string)aParam(n) ?? "";
            string wPublicName = wText("publicName");
            if (!pObjects.ContainsKey(wPublicName)) pObjects[wPublicName] = new List<XElement>();
            List<XElement> wStore = pObjects[wPublicName];
            // An object matches when, for each key, its first FLD of that NAME holds the value.
            List<XElement> wMatches = wStore.Where(o => aKeys.All(k =>
                (string)o.Descendants("FLD").FirstOrDefault(f => (string)f.Attribute("NAME") == k.Key) == k.Value)).ToList();
            XElement wFound = wMatches.FirstOrDefault();
            if (aOp == "getDescription")
                return new CResult(1, null, new XElement("DESCRIPTION", new XAttribute("SERVICE", aService),
                    new XAttribute("NAME", wPublicName), new XAttribute("COUNT", wStore.Count)).ToString(SaveOptions.DisableFormatting));
            if (aOp == "runXml")
                return new CResult(1, null, wText("inputXml"));
            if (aOp == "query")
                return new CResult(1, null, new XElement("RESULT", wMatches.Take(int.Parse(wText("listSize")))).ToString(SaveOptions.DisableFormatting));
            if (aOp == "save")
            {
                wStore.Add(XElement.Parse(wText("objectXml")));
                return new CResult(1, null, wStore.Last().ToString(SaveOptions.DisableFormatting));
            }
            if (aOp == "actionObject" && aKeys.Count == 0)
                return new CResult(1, "Action [" + wText("actionCode") + "] done", wText("objectXml"));
            if (wFound == null)
                return new CResult(0, "No [" + wPublicName + "] object with keys [" + string.Join(", ", aKeys.Select(k => k.Key + "=" + k.Value)) + "]", null);
            switch (aOp)
            {
                case "actionObject":
                    return new CResult(1, "Action [" + wText("actionCode") + "] done", wFound.ToString(SaveOptions.DisableFormatting));
                case "delete":
                    wStore.Remove(wFound);
                    break;
                case "modify":
                    wStore[wStore.IndexOf(wFound)] = wFound = XElement.Parse(wText("objectXml"));
                    break;
                case "insertLines":
                case "deleteLines":
                    XElement wTab = wFound.Descendants("TAB").FirstOrDefault(t => (string)t.Attribute("ID") == wText("blocKey"));
                    if (wTab == null)
                        return new CResult(0, "No block [" + wText("blocKey") + "]", null);
                    if (aOp == "deleteLines")
                        wTab.Elements("LIN").Where(l => aParam("lineKeys").Elements().Any(k => k.Value == (string)l.Attribute("NUM"))).Remove();
                    else
                    {
                        XElement[] wLines = XElement.Parse(wText("lineXml")).DescendantsAndSelf("LIN").ToArray();
                        XElement wAfter = wTab.Elements("LIN").FirstOrDefault(l => (string)l.Attribute("NUM") == wText("lineKey"));
                        if (wAfter == null) wTab.AddFirst(wLines); else wAfter.AddAfterSelf(wLines);
                    }
                    break;
            }
            return new CResult(1, null, wFound.ToString(SaveOptions.DisableFormatting));
        }

        private class CResult
        {
            public int pStatus;
            public string pMessage;
            public string pXml;
            public CResult(int aStatus, string aMessage, string aXml) { pStatus = aStatus; pMessage = aMessage; pXml = aXml; }
        }
    }
}
