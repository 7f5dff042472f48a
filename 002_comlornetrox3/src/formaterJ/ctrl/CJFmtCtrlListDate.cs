/*
 * Turns a parsed date pattern into one control per date part and builds an input-mask string from
 * it. init copies comment controls and replaces the first 'D', 'M' and 'Y' control with a date
 * control whose length comes from the parser context. Later repeats of a letter, and any other
 * character, are dropped. getInputFormat then arranges day, month and year in the context's date
 * order and writes them out with the context's separator.
 */
using System.Text;

namespace com.lornetro.x3.formaterJ.ctrl
{
  public class CJFmtCtrlListDate : CJFmtCtrlList
  {
    public CJFmtCtrlListDate(CJFmtParserCtxDate aCtx) 
    {
      init(aCtx);
    }
    private void init(CJFmtParserCtxDate aCtx)
    {
      int max=aCtx.getFmtCtrlList().getSize();

      bool lDayIsRead=false;
      bool lMonthIsRead=false;
      bool lYearIsRead=false;
      for(int i=0;i<max;i++)
	{
	  CJFmtCtrl lCtrl=aCtx.getFmtCtrlList().getFmtCtrl(i);
	// Comment controls are kept as they are, so they stay in the list beside the date parts.
	if(lCtrl.isComment())
	    {
	      addFmtCtrl(lCtrl);
	    }
	  else if(!lDayIsRead && (lCtrl.getChar()=='D'))
	    {
	      addFmtCtrl(CJFmtCtrlDate.newDateCtrlDay(aCtx.getLengthDay()));

	      lDayIsRead=true;
	    }
	  else if(!lMonthIsRead && (lCtrl.getChar()=='M'))
	    {
	      addFmtCtrl(CJFmtCtrlDate.newDateCtrlMonth(aCtx.getLengthMonth()));
	      lMonthIsRead=true;
	    }
	  else if(!lYearIsRead && (lCtrl.getChar()=='Y'))
	    {
	      addFmtCtrl(CJFmtCtrlDate.newDateCtrlYear(aCtx.getLengthYear()));
	      lYearIsRead=true;
	    }
	}
    }
    public virtual string getInputFormat(IJFmtContext aCtx,CJFmtFormatDate aFmt)
    {
      // DMY and YMD pick their own slot order; any other value falls back to month, day, year.
      int lOrder=aCtx.fmtCtxDateOrder();
      int lPosDay=0,lPosMonth=0,lPosYear=0;

      switch(lOrder)
	{
	case FTM_X3DATE_DMY :
	  lPosDay=0; lPosMonth=1; lPosYear=2;
	  break;
	case FTM_X3DATE_YMD :
	  lPosYear =0;lPosMonth=1;lPosDay=2;
	  break;
	default :
	  lPosMonth=0; lPosDay=1; lPosYear=2;
	  break;	
	}
      CJFmtCtrl [] lTabCtrl=new CJFmtCtrl[3] {null,null,null};
      
      int max=getSize();
      for(int i=0;i<max;i++)
	{

	  CJFmtCtrl lFmtCtrl=getFmtCtrl(i);
	  if(!lFmtCtrl.isComment())
	    {
	      // Every non-comment item is a date control, because init adds nothing else.
	      CJFmtCtrlDate lFmtTime=(CJFmtCtrlDate)lFmtCtrl;
	      
	      if(lFmtTime.isDay()) lTabCtrl[lPosDay]=lFmtTime;
	      else if(lFmtTime.isMonth()) lTabCtrl[lPosMonth]=lFmtTime;
	      else if(lFmtTime.isYear()) lTabCtrl[lPosYear]=lFmtTime;
	    }
	}
      StringBuilder lSB =new StringBuilder();
      lSB.Append('D');
      // The header is 'D', then 'z' and 'Z' when those options are set, then ':'.
      if(aFmt.optNoValueIfEmpty(aCtx)) lSB.Append('z');
      if(aFmt.optAcceptNull()) lSB.Append('Z');
      lSB.Append(':');
      {int added=0;
      for(int i=0;i<3;i++)
	{
	  CJFmtCtrl lFmtCtrl=lTabCtrl[i];
	  if(lFmtCtrl!=null)
	    {
	      CJFmtCtrlDate lFmtTime=(CJFmtCtrlDate)lFmtCtrl;
	      
	      // The separator goes only between parts that are present, so a missing part leaves no
	      // empty gap. Example: DMY order, '/' separator and a long year give "D:DD[/]MM[/]YYYY".
	      if(added!=0) lSB.Append('[').Append(aCtx.fmtCtxDateSep()).Append(']');
	      if(lFmtTime.isDay())
		lSB.Append('D').Append('D');
	      else if(lFmtTime.isMonth())
		lSB.Append('M').Append('M');
	      else if(lFmtTime.isYear())
		{
		  lSB.Append('Y').Append('Y');
		  // Two more 'Y' are written only when the year length is above FMT_DATE_YEAR_YY.
		  if(lFmtTime.getFormatLen()>FMT_DATE_YEAR_YY) 
		    lSB.Append('Y').Append('Y');
		}
	      added++;
	    }
	}}
      return lSB.ToString();
    }
  }
}
