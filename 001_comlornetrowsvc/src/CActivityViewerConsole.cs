/*
 * Writes every trace line to the console and always reports tracing as on.
 */
using System;

namespace com.lornetro.wsvc
{
    public class CActivityViewerConsole : CActivityViewer
    {
        public CActivityViewerConsole() { }
        public override void writeLine(string aLine) { Console.WriteLine(aLine); }
        public override bool isTraceOn() { return true; }
    }
}
