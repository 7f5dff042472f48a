/*
 * Holds an ordered, synchronized list of format controls. Items are appended with addFmtCtrl and
 * read back by index, with null returned for an index that is out of range.
 */
using System;
using System.Collections;
using System.Text;

namespace com.lornetro.x3.formaterJ.ctrl
{

  public class CJFmtCtrlList : CJFmtObject
  {
    private ArrayList pFmtCtrlList=ArrayList.Synchronized(new ArrayList(10));

    public CJFmtCtrlList()
    {

    }

    // PUBLIC METHODS
    public virtual int getSize() 
    {
      return pFmtCtrlList.Count;
    }
    public virtual CJFmtCtrl getFmtCtrl(int aIdx) 
    {
      // An index below zero or past the end gives null rather than an exception.
      if((aIdx>=0) && (aIdx<pFmtCtrlList.Count)) 
	{
	  return (CJFmtCtrl)pFmtCtrlList[aIdx];
	}
      return null;
    }
    public virtual CJFmtCtrl getLastFmtCtrl() 
    {
      if (pFmtCtrlList.Count==0)
       return null ;
      return (CJFmtCtrl)pFmtCtrlList[pFmtCtrlList.Count-1];
    }
    public virtual void addFmtCtrl(CJFmtCtrl aFmtCtrl) 
    {
      pFmtCtrlList.Add(aFmtCtrl);
    }

    public override string ToString() 
    {
      StringBuilder lSB=new StringBuilder();
      int lSize=getSize();
      // Joins the string form of each control in list order, with no separator.
      for(int i=0;i<lSize;i++) lSB.Append(getFmtCtrl(i).ToString());
      return lSB.ToString();
    }
  }
}// End of namespace
