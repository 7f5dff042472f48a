/*
 * Provides the numeric part controls, integer ('I') and decimal ('D'), on an abstract base that
 * accepts digits and signs during input. The static factories return them typed as the base class.
 */
using com.lornetro.x3.formater;

namespace com.lornetro.x3.formaterJ.ctrl
{
  public abstract class CJFmtCtrlNum : CJFmtCtrl
  {
    public CJFmtCtrlNum(char aCode) : base(aCode)
    {
      
    }

    // PUBLIC METHODS
    public virtual bool isSign() {return false;}
    /// <summary>
    /// The base answers false to each part question, and each subclass overrides only its own.
    /// </summary>
    public virtual bool isIntegerPart() {return false;}
    public virtual bool isDecimalPart() {return false;}
    public override bool inputCheckChar(char aChar,IJFmtContext aCtx) 
    {
      // Accepts a sign at any position; this check alone does not limit where '+' or '-' may
      // appear.
      return isDigit(aChar) || aChar=='+' || aChar=='-';
    }

    // STATIC METHODS
    public static CJFmtCtrlNum newNumCtrlInteger() 
    {
      return new CJFmtNumCtrlInteger();
    }
    public static CJFmtCtrlNum newNumCtrlDecimal() 
    {
      return new CJFmtNumCtrlDecimal();
    }
  }
  /// <summary>
  /// Declared without an access modifier, so it is internal; outside code gets it through
  /// newNumCtrlInteger.
  /// </summary>
  class CJFmtNumCtrlInteger : CJFmtCtrlNum
  {
    public CJFmtNumCtrlInteger() : base('I') 
    {
    }
    public override bool isIntegerPart() 
    {
      return true;
    }

  }

  public class CJFmtNumCtrlDecimal : CJFmtCtrlNum
  {
    public CJFmtNumCtrlDecimal() : base('D') 
    {
    }
    public override bool isDecimalPart() 
    {
      return true;
    }
  }
}// End of namespace
