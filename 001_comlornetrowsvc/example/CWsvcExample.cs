/*
 * A console run of three service clients against one server. Each client gets the same calling
 * context and a URL built from the base URL and its class's URL_SUBPATH. Every result goes through
 * print. Read and delete use the SOHNUM key that the saved order carries, so they address that
 * order.
 */
using System;

namespace com.lornetro.wsvc.example
{
    /// <summary>
    /// Saves one order, reads it back, queries the list, runs a subprogram and deletes the order,
    /// printing each answer. The first argument is the server's base URL; --trace shows the SOAP
    /// messages.
    /// </summary>
    public class CWsvcExample
    {
        public static void Main(string[] aArgs)
        {
            if (aArgs.Length < 1)
            {
                Console.Error.WriteLine("usage: WsvcExample.exe <server base url> [--trace]");
                Environment.Exit(2);
            }
            // Trailing slashes are removed before URL_SUBPATH is appended, so a base given with or
            // without a final slash yields the same service URLs.
            string wBaseUrl = aArgs[0].TrimEnd('/');
            if (aArgs.Length > 1 && aArgs[1] == "--trace")
                CActivityViewer.setPostFormActivityViewer(new CActivityViewerConsole());

            // After the viewer, the arguments fill codeLang, codeUser, password, poolAlias and
            // requestConfig in that order, as the context dump in the tests shows; the request
            // config is left empty.
            CObdelixCallingContext wCtx = CObdelixCallingContext.buildCallingContext(null, "ENG", "ADMIN", "admin", "POOL1", "");
            CObdelixParamKeyValue[] wKeys = { new CObdelixParamKeyValue { key = "SOHNUM", value = "SO001" } };
            CServiceObdelixObject wObject = new CServiceObdelixObject(null, "SOH", wBaseUrl + CServiceObdelixObject.URL_SUBPATH, wCtx);
            CServiceObdelixObjectList wList = new CServiceObdelixObjectList(null, "SOH", wBaseUrl + CServiceObdelixObjectList.URL_SUBPATH, wCtx);
            CServiceObdelixSubProgram wSpgm = new CServiceObdelixSubProgram(null, "SPGPRICE", wBaseUrl + CServiceObdelixSubProgram.URL_SUBPATH, wCtx);

            print("save", wObject.execSave("<PARAM><GRP ID=\"SOH0_1\"><FLD NAME=\"SOHNUM\">SO001</FLD><FLD NAME=\"BPCORD\">C001</FLD></GRP></PARAM>"));
            print("read", wObject.execRead(wKeys));
            print("query", wList.execQuery(new CObdelixParamKeyValue[0], 10));
            print("run", wSpgm.execRun("<PARAM><FLD NAME=\"ITMREF\">A001</FLD></PARAM>"));
            print("delete", wObject.execDelete(wKeys));
        }

        /// <summary>
        /// dumpInString also accepts a null result, which prints as HasResult=[False].
        /// </summary>
        private static void print(string aOperation, CObdelixResultXml aResult)
        {
            Console.WriteLine("== " + aOperation);
            Console.WriteLine(CObdelixResultXml.dumpInString(aResult));
        }
    }
}
