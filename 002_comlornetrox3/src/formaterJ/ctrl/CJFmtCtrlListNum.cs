/*
 * Reduces a parsed number pattern to at most one integer control and one decimal control. Comment
 * controls and decimal separators are copied as they are. The first other control seen before any
 * separator becomes the integer part, and the first one after a separator becomes the decimal
 * part. For example "999.99" gives integer, separator, decimal.
 */
namespace com.lornetro.x3.formaterJ.ctrl
{
  public class CJFmtCtrlListNum : CJFmtCtrlList
  {
    public CJFmtCtrlListNum(CJFmtParserCtx aCtx) 
    {
      init(aCtx);
    }
    private void init(CJFmtParserCtx aCtx)
    {
      int max=aCtx.getFmtCtrlList().getSize();


      bool lSepIsRead=false;
      bool lIntegerIsRead=false;
      bool lDecimalIsRead=false;
      for(int i=0;i<max;i++)
        {
          CJFmtCtrl lCtrl=aCtx.getFmtCtrlList().getFmtCtrl(i);
        if(lCtrl.isComment())
            {
              addFmtCtrl(lCtrl);
            }
          else if(lCtrl.isDecimalSeparator())
            {
              addFmtCtrl(lCtrl);

              lSepIsRead=true;
            }
          else if(!lIntegerIsRead && !lSepIsRead)
            {
              addFmtCtrl(CJFmtCtrlNum.newNumCtrlInteger());

              lIntegerIsRead=true;
            }
          else if(!lDecimalIsRead)
            {
              if(lSepIsRead)
                {
                  addFmtCtrl(CJFmtCtrlNum.newNumCtrlDecimal());

                  lDecimalIsRead=true;
                }
            }
        }
    }
  }
}// End of namespace
