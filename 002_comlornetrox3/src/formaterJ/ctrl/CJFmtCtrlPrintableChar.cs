/*
 * Control that lets every character through unchanged, ignoring the empty, case and context
 * arguments.
 */
namespace com.lornetro.x3.formaterJ.ctrl
{
  public class CJFmtCtrlPrintableChar : CJFmtCtrlAlphaNum
  {
    public CJFmtCtrlPrintableChar(char aCode) : base(aCode)
    {

    }
    public override char checkChar(char aChar,bool aIsEmpty, bool aCheckCase) 
    {
      return aChar;
    }
    public override bool inputCheckChar(char aChar,IJFmtContext aCtx)  
    {
      return true;
    }

  }
}// End of namespace
