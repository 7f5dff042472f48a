/*
 * Decimal separator control; ListNum finds it through isDecimalSeparator, and input is accepted
 * only when it equals the context's decimal separator.
 */
namespace com.lornetro.x3.formaterJ.ctrl
{
  public class CJFmtCtrlSepDecimal : CJFmtCtrl
  {
    public CJFmtCtrlSepDecimal(char aCode) : base(aCode)
    {
    }
    public virtual bool checkInput(char aChar,IJFmtContext aCtx)
    {
      return aChar==aCtx.fmtCtxDecimalSep();
    }
    public override bool isDecimalSeparator() 
    {
      return true;
    }
    public override bool inputCheckChar(char aChar,IJFmtContext aCtx) 
    {
      return aChar==aCtx.fmtCtxDecimalSep();
    }

  }
}// End of namespace
