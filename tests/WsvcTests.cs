/*
 * Runs the web-services clients end to end against the CWsvcServer that CWsvcServerFixture starts.
 * xUnit builds the fixture once for the class and disposes it after the last test. All tests share
 * that server and its in-memory store, so each test keeps to its own key values or public name,
 * and counts and unkeyed queries see only its own objects. CTestViewer captures trace lines for
 * the tests that check tracing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Web.Services.Protocols;
using com.lornetro.wsvc;
using com.lornetro.wsvc.stubs;
using Xunit;

namespace com.lornetro.tests
{
    /// <summary>
    /// Keeps every trace line it is given.
    /// </summary>
    internal class CTestViewer : CActivityViewer
    {
        public List<string> pLines = new List<string>();
        public override void writeLine(string aLine) { pLines.Add(aLine); }
        public override bool isTraceOn() { return true; }
    }

    /// <summary>
    /// The stand-in server, started once on a free loopback port.
    /// </summary>
    public class CWsvcServerFixture : IDisposable
    {
        public string pBaseUrl;
        private CWsvcServer pServer;

        public CWsvcServerFixture()
        {
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // straight away so the server can take that port.
            TcpListener wPort = new TcpListener(IPAddress.Loopback, 0);
            wPort.Start();
            pBaseUrl = "http://127.0.0.1:" + ((IPEndPoint)wPort.LocalEndpoint).Port + "/adxwsvc";
            wPort.Stop();
            // The server gets the base with a trailing slash and listens on it plus services/,
            // while clients get pBaseUrl without one and append URL_SUBPATH.
            pServer = new CWsvcServer(pBaseUrl + "/");
            pServer.start();
        }

        public void Dispose() { pServer.stop(); }
    }

    public class WsvcTests : IClassFixture<CWsvcServerFixture>
    {
        private const string ORDER = "<PARAM><GRP ID=\"SOH0_1\"><FLD NAME=\"SOHNUM\">{0}</FLD><FLD NAME=\"CUR\">{1}</FLD></GRP>"
            + "<TAB ID=\"SOH4_1\"><LIN NUM=\"1\"><FLD NAME=\"ITMREF\">A</FLD></LIN><LIN NUM=\"2\"><FLD NAME=\"ITMREF\">B</FLD></LIN></TAB></PARAM>";
        private string pBaseUrl;

        public WsvcTests(CWsvcServerFixture aServer) { pBaseUrl = aServer.pBaseUrl; }

        private static CObdelixCallingContext newContext()
        {
            return CObdelixCallingContext.buildCallingContext(null, "ENG", "ADMIN", "secret", "POOL1", "");
        }

        private CServiceObdelixObject newObjectClient(string aObjId, CActivityViewer aViewer = null)
        {
            return new CServiceObdelixObject(aViewer, aObjId, pBaseUrl + CServiceObdelixObject.URL_SUBPATH, newContext());
        }

        private static CObdelixParamKeyValue[] keys(string aNum)
        {
            return new[] { new CObdelixParamKeyValue { key = "SOHNUM", value = aNum } };
        }

        [Fact]
        public void callingContextIsBuiltTracedAndDumpedWithoutItsPassword()
        {
            CTestViewer wViewer = new CTestViewer();
            CObdelixCallingContext wCtx = CObdelixCallingContext.buildCallingContext(wViewer, "ENG", "ADMIN", "secret", "POOL1", "CFG");
            // A set password is dumped as eight asterisks whatever its length, and a null one as
            // empty brackets.
            string wDump = "codeLang=[ENG]\ncodeUser=[ADMIN]\npassword=[********]\npoolAlias=[POOL1]\nrequestConfig=[CFG]";
            Assert.Equal(wDump, CObdelixCallingContext.dumpCallingContext(wCtx));
            // The build is traced as Begin and End lines around the dump, with each dump line
            // indented by two spaces; the lines are joined with | only to compare them.
            Assert.Equal("Begin buildCallingContext|  " + wDump.Replace("\n", "|  ") + "|End buildCallingContext", string.Join("|", wViewer.pLines));
            wCtx.password = null;
            Assert.Contains("\npassword=[]\n", CObdelixCallingContext.dumpCallingContext(wCtx));
        }

        [Fact]
        public void viewerIndentsStepsAndWrapsLongLines()
        {
            CTestViewer wViewer = new CTestViewer();
            // The line size includes the indent, so within step a only eight characters of text
            // fit, giving 01234567 then 89AB. An embedded newline starts a line, an End with no
            // open step writes nothing, a null step name shows as -, and each open step adds two
            // spaces.
            wViewer.setSizeLine(10);
            wViewer.traceEndStep();
            wViewer.traceBeginStep("a");
            wViewer.traceWrite("0123456789AB\nx");
            wViewer.traceBeginStep(null);
            wViewer.traceWriteDescr("k", "v");
            wViewer.traceEndStep();
            wViewer.traceEndStep();
            Assert.Equal(new[] { "Begin a", "  01234567", "  89AB", "  x", "  Begin -", "    k=[v]", "  End -", "End a" }, wViewer.pLines);

            CTestViewer wNarrow = new CTestViewer();
            // With size 1 the indent leaves no room, and the text is written whole rather than
            // split.
            wNarrow.setSizeLine(1);
            wNarrow.traceBeginStep("s");
            wNarrow.traceWrite("xyz");
            Assert.Equal("  xyz", wNarrow.pLines[wNarrow.pLines.Count - 1]);
        }

        [Fact]
        public void objectLifeSaveReadModifyDelete()
        {
            CServiceObdelixObject wClient = newObjectClient("SOH");
            string wOrder = string.Format(ORDER, "LIFE1", "EUR");
            string wModified = string.Format(ORDER, "LIFE1", "USD");
            // The server serialises the saved XML again without formatting, so the exact ORDER
            // string comes back only because it has no whitespace between elements.
            Assert.Equal(wOrder, wClient.execSave(wOrder).resultXml);
            Assert.Equal(wOrder, wClient.execRead(keys("LIFE1")).resultXml);
            CObdelixResultXml wRes = wClient.execModify(keys("LIFE1"), wModified);
            Assert.Equal(1, wRes.status);
            Assert.Equal(wModified, wClient.execRead(keys("LIFE1")).resultXml);
            Assert.Equal(1, wClient.execDelete(keys("LIFE1")).status);
            wRes = wClient.execRead(keys("LIFE1"));
            Assert.Equal(0, wRes.status);
            // A read with no match gets status 0 and a message built from the public name and the
            // keys as KEY=value.
            Assert.Equal("No [SOH] object with keys [SOHNUM=LIFE1]", wRes.messages[0].message);
        }

        [Fact]
        public void actionObjectWithXmlAndWithKeys()
        {
            CServiceObdelixObject wClient = newObjectClient("SOH");
            string wOrder = string.Format(ORDER, "ACT1", "EUR");
            // With XML and no keys, the server answers from the given XML without storing it, so
            // the keyed call after it gets status 0 until the order is saved.
            CObdelixResultXml wRes = wClient.execActionObject("VALID", wOrder);
            Assert.Equal(new object[] { 1, "Action [VALID] done", wOrder }, new object[] { wRes.status, wRes.messages[0].message, wRes.resultXml });
            Assert.Equal(0, wClient.execActionObject("VALID", keys("ACT1")).status);
            wClient.execSave(wOrder);
            wRes = wClient.execActionObject("VALID", keys("ACT1"));
            Assert.Equal(new object[] { 1, "Action [VALID] done", wOrder }, new object[] { wRes.status, wRes.messages[0].message, wRes.resultXml });
        }

        [Fact]
        public void insertAndDeleteLinesOfABlock()
        {
            CServiceObdelixObject wClient = newObjectClient("SOH");
            wClient.execSave(string.Format(ORDER, "LIN1", "EUR"));
            string wLines = wClient.execInsertLines(keys("LIN1"), "SOH4_1", "1", "<LIN NUM=\"9\"><FLD NAME=\"ITMREF\">Z</FLD></LIN>").resultXml;
            Assert.Contains("<LIN NUM=\"1\"><FLD NAME=\"ITMREF\">A</FLD></LIN><LIN NUM=\"9\"><FLD NAME=\"ITMREF\">Z</FLD></LIN><LIN NUM=\"2\">", wLines);
            wLines = wClient.execDeleteLines(keys("LIN1"), "SOH4_1", new[] { "1", "2" }).resultXml;
            Assert.Contains("<TAB ID=\"SOH4_1\"><LIN NUM=\"9\"><FLD NAME=\"ITMREF\">Z</FLD></LIN></TAB>", wLines);
        }

        [Fact]
        public void descriptionsOfTheThreeServices()
        {
            newObjectClient("DSC").execSave(string.Format(ORDER, "DSC1", "EUR"));
            // COUNT is the number of objects stored under the public name, which the three
            // services share. DSC holds one because only this test uses it, and SPG has none since
            // runs store nothing.
            Assert.Equal("<DESCRIPTION SERVICE=\"CObdelixObjectXml\" NAME=\"DSC\" COUNT=\"1\" />", newObjectClient("DSC").execGetDescription().resultXml);
            CServiceObdelixObjectList wList = new CServiceObdelixObjectList(null, "DSC", pBaseUrl + CServiceObdelixObjectList.URL_SUBPATH, newContext());
            Assert.Equal("<DESCRIPTION SERVICE=\"CObdelixObjectListXml\" NAME=\"DSC\" COUNT=\"1\" />", wList.getSpgmDescription().resultXml);
            CServiceObdelixSubProgram wSpgm = new CServiceObdelixSubProgram(null, "SPG", pBaseUrl + CServiceObdelixSubProgram.URL_SUBPATH, newContext());
            Assert.Equal("<DESCRIPTION SERVICE=\"CObdelixSubProgramXml\" NAME=\"SPG\" COUNT=\"0\" />", wSpgm.getSpgmDescription().resultXml);
        }

        [Fact]
        public void queryTakesMatchingObjectsUpToTheListSize()
        {
            CServiceObdelixObject wClient = newObjectClient("QRY");
            foreach (string wNum in new[] { "Q1", "Q2", "Q3" })
                wClient.execSave(string.Format(ORDER, wNum, "EUR"));
            CTestViewer wViewer = new CTestViewer();
            CServiceObdelixObjectList wList = new CServiceObdelixObjectList(wViewer, "QRY", pBaseUrl + CServiceObdelixObjectList.URL_SUBPATH, newContext());
            // With key Q2 only that order matches; with no keys all three match, and list size 2
            // keeps the first two in save order, inside RESULT.
            Assert.Equal("<RESULT>" + string.Format(ORDER, "Q2", "EUR") + "</RESULT>", wList.execQuery(keys("Q2"), 10).resultXml);
            Assert.Equal("<RESULT>" + string.Format(ORDER, "Q1", "EUR") + string.Format(ORDER, "Q2", "EUR") + "</RESULT>",
                wList.execQuery(new CObdelixParamKeyValue[0], 2).resultXml);
            Assert.Equal(new[] { "Begin execQuery", "  Begin query" }, wViewer.pLines.GetRange(1, 2));
        }

        [Fact]
        public void subprogramRunsAndHidesItsContextInToString()
        {
            string wUrl = pBaseUrl + CServiceObdelixSubProgram.URL_SUBPATH;
            CServiceObdelixSubProgram wSpgm = new CServiceObdelixSubProgram(null, "SPG", wUrl, newContext());
            CObdelixResultXml wRes = wSpgm.execRun("<PARAM><FLD NAME=\"IN\">1</FLD></PARAM>");
            // The server echoes inputXml as the result with status 1; ToString shows only whether
            // a context is set, not its contents.
            Assert.Equal(new object[] { 1, "<PARAM><FLD NAME=\"IN\">1</FLD></PARAM>" }, new object[] { wRes.status, wRes.resultXml });
            Assert.Equal("Spgm=[SPG]\nurl=[" + wUrl + "]\nhasCtx=[True]", wSpgm.ToString());
        }

        [Fact]
        public void postFormExtensionRewritesTheHeaderAndTracesItMasked()
        {
            CTestViewer wViewer = new CTestViewer();
            wViewer.setSizeLine(100000);
            CActivityViewer.setPostFormActivityViewer(wViewer);
            try
            {
                Assert.Equal(1, newObjectClient("PFX").execSave(string.Format(ORDER, "PF1", "EUR")).status);
            }
            finally
            {
                // The viewer is set through a static method, so it is cleared in finally to keep
                // it from staying set after this test, even if the save throws.
                CActivityViewer.setPostFormActivityViewer(null);
            }
            string wTrace = string.Join("\n", wViewer.pLines);
            Assert.Contains("<tns:codeUser xsi:type=\"xsd:string\">ADMIN</tns:codeUser><tns:password xsi:type=\"xsd:string\">***</tns:password>", wTrace);
            Assert.Contains("** SoapResponse", wTrace);
            Assert.DoesNotContain("secret", wTrace);
            // The server answers status 0 when the header lacks codeUser or poolAlias, so a status
            // of 1 shows those fields arrived despite the masking in the trace.
            Assert.Equal(1, newObjectClient("PFX").execRead(keys("PF1")).status);
        }

        [Fact]
        public void resultDump()
        {
            // Null gives a single line; status -1 is not valid and ends the dump after
            // HasValidStatus; a message is shown as index=[type | text].
            Assert.Equal("HasResult=[False]", CObdelixResultXml.dumpInString(null));
            Assert.Equal("HasResult=[True]\nStatus=[-1]\nHasValidStatus=[False]", CObdelixResultXml.dumpInString(new CObdelixResultXml { status = -1 }));
            CObdelixResultXml wRes = new CObdelixResultXml { status = 0, messages = new[] { new CObdelixMessage { type = "3", message = "bad" } }, resultXml = "<R/>" };
            Assert.Equal("HasResult=[True]\nStatus=[0]\nHasValidStatus=[True]\nnbMess=[1]\n0=[3 | bad] HasResultXml=[True]\nResultXml=[\n<R/>\n]",
                CObdelixResultXml.dumpInString(wRes));
        }

        [Fact]
        public void asynchronousSave()
        {
            CServiceObdelixObject wClient = newObjectClient("ASY");
            string wOrder = string.Format(ORDER, "AS1", "EUR");
            // Beginsave is given the public name itself and Endsave waits for and returns the
            // result; the two nulls are the callback and the state.
            Assert.Equal(wOrder, wClient.Endsave(wClient.Beginsave("ASY", wOrder, null, null)).resultXml);
            Assert.Equal(1, wClient.execRead(keys("AS1")).status);
        }

        [Fact]
        public void unknownOperationFaultsAndMissingContextAnswersStatusZero()
        {
            // The list service's URL knows only query and getDescription, so read is answered with
            // a SOAP fault that the client raises as a SoapException.
            CServiceObdelixObject wWrongService = new CServiceObdelixObject(null, "SOH", pBaseUrl + CServiceObdelixObjectList.URL_SUBPATH, newContext());
            Assert.Contains("Unknown operation [read]", Assert.ThrowsAny<SoapException>(() => wWrongService.execRead(keys("X"))).Message);
            CServiceObdelixObject wClient = newObjectClient("SOH");
            // Without a context the header lacks codeUser and poolAlias, and the server answers
            // with status 0 and a message naming both, not a fault.
            wClient.CObdelixCallingContextValue = null;
            CObdelixResultXml wRes = wClient.execRead(keys("X"));
            Assert.Equal(new object[] { 0, "Calling context without codeUser, poolAlias" }, new object[] { wRes.status, wRes.messages[0].message });
        }
    }
}
