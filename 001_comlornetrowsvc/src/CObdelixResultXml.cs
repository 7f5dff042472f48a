/*
 * Holds what the service returns for a call (status, messages, an XML payload and technical
 * details) and renders it as text. dumpInString writes name=[value] entries and goes only as deep
 * as the data allows: a null result stops after HasResult, and a status below zero stops after
 * HasValidStatus. addDescrInSB appends one entry and puts a space before it unless the builder is
 * empty or ends with a newline.
 */
namespace com.lornetro.wsvc
{
    [System.Xml.Serialization.SoapTypeAttribute("CObdelixResultXml", "http://www.lornetro.com/WSS")]
    public class CObdelixResultXml
    {
        public CObdelixMessage[] messages;
        public string resultXml;
        public int status;
        public CObdelixTechnicalInfos technicalInfos;

        public static string dumpInString(CObdelixResultXml wObdelixResultXml)
        {
            System.Text.StringBuilder wResSb = new System.Text.StringBuilder();

            bool wHasResult = wObdelixResultXml != null;
            addDescrInSB(wResSb, "HasResult", wHasResult.ToString());
            if (wHasResult)
            {
                wResSb.Append('\n');
                addDescrInSB(wResSb, "Status", wObdelixResultXml.status.ToString());
                bool wHasValidStatus = wObdelixResultXml.status > -1;

                wResSb.Append('\n');
                addDescrInSB(wResSb, "HasValidStatus", wHasValidStatus.ToString());
                if (wHasValidStatus)
                {
                    // With a status of zero or more, messages must be non-null, or reading Length
                    // throws.
                    int wNbMess = wObdelixResultXml.messages.Length;

                    wResSb.Append('\n');
                    addDescrInSB(wResSb, "nbMess", wNbMess.ToString());

                    for (int i = 0; i < wNbMess; i++)
                    {
                        wResSb.Append('\n');
                        // Each message prints as index=[type | message].
                        addDescrInSB(wResSb, i.ToString()
                            , wObdelixResultXml.messages[i].type
                            , wObdelixResultXml.messages[i].message);
                    }

                    string wResultXml = wObdelixResultXml.resultXml;
                    bool wHasResultXml = wResultXml != null;
                    // No newline is appended first, so this entry follows the last message or
                    // nbMess on the same line after a space.
                    addDescrInSB(wResSb, "HasResultXml", wHasResultXml.ToString());
                    if (wHasResultXml)
                    {
                        wResSb.Append('\n');
                        // The payload is wrapped in newlines so that it starts and ends on lines
                        // of its own inside the brackets.
                        addDescrInSB(wResSb, "ResultXml", "\n" + wResultXml + "\n");
                    }
                }

            }
            return wResSb.ToString();
        }

        private static System.Text.StringBuilder addDescrInSB(System.Text.StringBuilder aSB, string aId, string aValue, string aValueB) { return addDescrInSB(aSB, aId, aValue + " | " + aValueB); }

        private static System.Text.StringBuilder addDescrInSB(System.Text.StringBuilder aSB, string aId, string aValue)
        {
            // Example: after "Status=[0]" the builder does not end in '\n', so the next entry gets
            // a leading space; right after a '\n' it gets none.
            if (aSB.Length > 0 && aSB.ToString().LastIndexOf('\n') != aSB.Length - 1) aSB.Append(' ');
            aSB.Append(aId);
            aSB.Append("=[");
            aSB.Append(aValue);
            aSB.Append(']');
            return aSB;
        }
    }
}
