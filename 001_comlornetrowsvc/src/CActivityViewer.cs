/*
 * Provides indented, width-limited trace output over an abstract writeLine sink that subclasses
 * supply. traceBeginStep writes a Begin line and pushes its label, and traceEndStep pops a label
 * and writes the matching End line, so each open step adds two spaces of indent to every line
 * written in between. traceWrite splits text on newlines and hands each piece to traceWriteLine,
 * which adds the indent and cuts pieces that are too wide. Callers check isTraceOn before tracing.
 * A single static slot holds one viewer that any caller can set and read.
 */
using System.Collections;

namespace com.lornetro.wsvc
{
    public abstract class CActivityViewer
    {
        private static CActivityViewer sPostActivityViewer = null;
        public static void setPostFormActivityViewer(CActivityViewer aActivityViewer) { sPostActivityViewer = aActivityViewer; }
        public static CActivityViewer getPostFormActivityViewer() { return sPostActivityViewer; }

        /// <summary>
        /// Default width of a written line in characters, indent included.
        /// </summary>
        private static int SIZEMAX_LINE = 100;
        private int pSizeLine = SIZEMAX_LINE;
        /// <summary>
        /// Labels of the open steps; its depth sets the indent.
        /// </summary>
        Stack pStackStepLine = new Stack();

        public CActivityViewer() { }
        public void setSizeLine(int aSizeLine) { pSizeLine = aSizeLine; }

        public void traceWriteDescr(string aId, string aValue, string aValueB) { traceWriteDescr(aId, aValue + " | " + aValueB); }

        public void traceWriteDescr(string aId, string aValue) { traceWrite(aId + "=[" + aValue + ']'); }
        public void traceWrite(string aLine)
        {
            // Splits on '\n' only, so a '\r' stays in its piece; an empty input gives one empty
            // piece, which writes a line of indent alone.
            string[] wLines = aLine.Split(new char[]{'\n'});
            int wNbLine = wLines.Length;
            for (int i = 0; i < wNbLine; i++) traceWriteLine(wLines[i]);
        }

        public void traceWriteLine(string aLine)
        {
            string wPreffix = new string(' ', pStackStepLine.Count * 2);
            int wSizeMaxRestant = pSizeLine - wPreffix.Length;

            int wLenToTrace = aLine.Length;
            // When the indent leaves no room (remaining width below 1), the whole line is written
            // unwrapped, because stepping the cursor by zero or a negative amount would never end.
            if (wLenToTrace <= wSizeMaxRestant || wSizeMaxRestant < 1)
            {
                writeLine(wPreffix + aLine);
                return;
            }

            // Example: width 100 with three open steps gives an indent of 6 and a remaining width
            // of 94, so a 200-character line is written as chunks of 94, 94 and 12.
            for (int wCursor = 0, wLenTraceMax = 0; wCursor < wLenToTrace; wCursor += wSizeMaxRestant)
            {
                wLenTraceMax = wLenToTrace - wCursor > wSizeMaxRestant ? wSizeMaxRestant : wLenToTrace - wCursor;
                writeLine(wPreffix + aLine.Substring(wCursor, wLenTraceMax));
            }
        }

        public abstract void writeLine(string aLine);
        public abstract bool isTraceOn();

        public void traceEndStep()
        {
            // Does nothing when no step is open.
            if(pStackStepLine.Count > 0)
            {
                string wLine = (string)pStackStepLine.Pop();
                traceWrite("End " + wLine);
            }
        }
        public void traceBeginStep() { traceBeginStep(null); }
        public void traceBeginStep(string aLine)
        {
            if (aLine == null) aLine = "-";
            // Begin is written before the push and End after the pop, so both lines of a step sit
            // at the outer indent and the lines between them sit one level deeper.
            traceWrite("Begin " + aLine);
            pStackStepLine.Push(aLine);
        }
    }
}
