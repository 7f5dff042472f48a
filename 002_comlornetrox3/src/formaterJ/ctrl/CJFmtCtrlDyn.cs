/*
 * Builds a character control whose allowed set is a string of extra characters plus the sets of
 * other, already registered controls. The static factory newFmtCtrlDyn creates the control and
 * resolves each character of the parents string through the format context, attaching each one
 * found with addParent. checkChar and inputCheckChar both test the extra characters first and then
 * ask the parents in the order they were attached. The IDescriber methods write the type, subtype
 * and extra characters into a StringBuilder.
 */
using System;
using System.Collections;
using System.Text;

using com.lornetro.x3.formater;
using com.lornetro.util;

namespace com.lornetro.x3.formaterJ.ctrl
{
  public class CJFmtCtrlDyn : CJFmtCtrlAlphaNum, IDynamicFormat, IDescriber
  {
    // DESCRIBER LABELS
    const string LABEL_TYPE       ="Type";
    const string LABEL_SUBTYPE    ="SubType";
    const string LABEL_COMPLEMENT ="Complement";

    /// <summary>
    /// Extra characters accepted as they are, before any parent is asked; null means none.
    /// </summary>
    string pComplement =null;
    /// <summary>
    /// Parent controls in attach order; stays null until the first addParent call, so every reader
    /// checks for null.
    /// </summary>
    ArrayList pParents =null;

    string pType=null;
    string pSubType =null;

    /// <summary>
    /// pType is read from aCode after the base constructor has run, so it reflects any change the
    /// base makes through the ref; the parents string is kept as the subtype even when some of its
    /// codes are later rejected.
    /// </summary>
    public CJFmtCtrlDyn(ref char aCode,string aParents,string aComplement) : base(ref aCode)
    {
      pType=aCode==CJFmtObject.NULL_CHAR?"Null":aCode.ToString();
      pSubType =aParents;
      pComplement =aComplement;
    }
    protected internal virtual char checkInputComplement(char aChar)
    {
      // IndexOf returns -1 when the character is absent, so only a character listed in pComplement
      // is echoed back.
      if((pComplement!=null) && (pComplement.IndexOf(aChar)!=-1)) return aChar;
      return NULL_CHAR;
    }
    protected internal virtual char checkInputParents(char aChar,bool aIsEmpty, bool aCheckCase)
    {
      char result=NULL_CHAR;
      if(pParents!=null)
        {
          int max=pParents.Count;
          // Stops at the first parent that returns something other than NULL_CHAR, so an earlier
          // parent takes precedence over later ones.
          for(int i=0;(i<max) && (result==NULL_CHAR);i++)
          {
            CJFmtCtrlAlphaNum lParent;
          
            // Each parent must be a CJFmtCtrlAlphaNum for this cast, although addParent accepts
            // any CJFmtCtrl.
            lParent=(CJFmtCtrlAlphaNum)pParents[i];
            result=lParent.checkChar(aChar,aIsEmpty,aCheckCase);
          }
        }

      return result;
    }
    protected internal virtual void addParent(CJFmtCtrl aParent)
    {
      if(pParents==null) pParents=ArrayList.Synchronized(new ArrayList(10));

      pParents.Add(aParent);
    }

    // PUBLIC METHODS
    public override char checkChar(char aChar,bool aIsEmpty,bool aCheckCase)
    {
      char retour = checkInputComplement(aChar);
      // A parent is asked only when the extra characters did not match; NULL_CHAR from both means
      // the character is refused.
      if(retour==NULL_CHAR) retour=checkInputParents(aChar,aIsEmpty,aCheckCase);
      return retour;
    }
    public override bool inputCheckChar(char aChar,IJFmtContext aCtx)
    {
      // Same order as checkChar, but returns a yes/no answer and gives each parent the input
      // context instead of the empty and case flags.
      if((pComplement!=null) && (pComplement.IndexOf(aChar)!=-1)) return true;
   
      if(pParents!=null)
      {
	int max=pParents.Count;
	
	for(int i=0;i<max;i++)
	  {
	    CJFmtCtrlAlphaNum lParent;
	    
	    lParent=(CJFmtCtrlAlphaNum)pParents[i];
	    if(lParent.inputCheckChar(aChar,aCtx)) return true;
	  }
      }
      return false;
    }

    // STATIC METHODS
    public static CJFmtCtrl newFmtCtrlDyn(IJFmtContext aFmtCtx,ref char aCode,string aParents,string aComplement)
    {
      CJFmtCtrlDyn result=null;
    

      result=new CJFmtCtrlDyn(ref aCode,aParents,aComplement);
      if(aParents!=null)
	{
	  int max=aParents.Length;
	  
	  for(int i=0;i<max;i++)
	    {
	      char lParent;

	      lParent=aParents[i];
	      // A code that equals the new control's own code is skipped with a warning, so a control
	      // never becomes its own parent; a code that appears twice is looked up and attached
	      // twice.
	      if(!lParent.Equals(result.getCode()))
		{
		  CJFmtCtrl lCtrl;

		  lCtrl=aFmtCtx.fmtCtxGetFmtCtrl(ref lParent);
		  if(lCtrl!=null)
		    {
		      result.addParent(lCtrl);
		    }
		  else
		    {
		      aFmtCtx.fmtCtxWarning("New DynamicFormat ["+aCode+"] - Parent format ["+lParent+ "] not found");
		    }
		}
	      else
		{
		  aFmtCtx.fmtCtxWarning("New DynamicFormat ["+aCode+"] - Parent's list must not contain current format's code");
		}
	    }
	}
      return result;
    }

    // IDynamicFormat
    public virtual string getComplement() {return pComplement;}
    public virtual string getSubType() {return pSubType;}
    public virtual string getType() {return pType;}

    // IDescriber
    public virtual int getLengthOfDescr() 
    {
      int lLength=LABEL_TYPE.Length+LABEL_SUBTYPE.Length+LABEL_COMPLEMENT.Length;

      // A missing value adds 4, so with type "A", subtype "BC" and no complement the estimate is
      // 4+7+10+1+2+4 = 28. This only sets the starting capacity of the builder.
      lLength+=(pType!=null?pType.Length:4);
      lLength+=(pSubType!=null?pSubType.Length:4);
      lLength+=(pComplement!=null?pComplement.Length:4);
      return lLength;
    }
    public virtual string toStringDescr()
    {
      return addDescrInSB(new StringBuilder(getLengthOfDescr())).ToString();
    }
    public virtual StringBuilder addDescrInSB(StringBuilder aSB)
    {
      addInStringDescr(aSB,LABEL_TYPE,pType);
      addInStringDescr(aSB,LABEL_SUBTYPE,pSubType);
      addInStringDescr(aSB,LABEL_COMPLEMENT,pComplement);
      return aSB;
    }
  }
}// End of namespace
