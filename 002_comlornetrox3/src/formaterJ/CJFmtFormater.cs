/*
 * Implements a configurable field formatter and a wrapper that exposes it to COM clients.
 * CJFmtFormater holds user settings (separators, date order and pivot, month names, dynamic format
 * controls, two flags) and turns format descriptor strings into CJFmtFormat objects, caching them
 * per descriptor. It passes itself as the context to those formats when they format, unformat or
 * check input. The date order, the date pivot and a valid month list must be set before any
 * checked call, or that call throws CJFmtException. CJFmtFormaterPublic owns one formatter,
 * forwards calls to it, and keeps the last exception from a failing setter or (un)format call as
 * readable text.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using com.lornetro.util;
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ.ctrl;
using static com.lornetro.x3.formater.IFormater_Fields;

namespace com.lornetro.x3.formaterJ;

/// <summary>
/// Acts both as the public formatter and as the context that each CJFmtFormat queries for
/// separators, months and control lookups during formatting.
/// </summary>
public class CJFmtFormater : CJFmtObject, IJFmtContext, IFormater, IDescriber, ITraversable, IJFmtFormater
{
	/// <summary>
	/// Labels that addDescrInSB writes before each setting in the textual description.
	/// </summary>
	internal const string LABEL_KIND = "Typ";
	internal const string LABEL_VON = "VOn";
	internal const string LABEL_ZON = "ZOn";
	internal const string LABEL_DECSEP = "DecimalSep";
	internal const string LABEL_THOUSANDSEP = "ThousandSep";
	internal const string LABEL_DATEORDER = "DateOrder";
	internal const string LABEL_DATESEP = "DateSep.";
	internal const string LABEL_DATEPIVOT = "DatePivot";
	internal const string LABEL_MONTHS = "MonthsList";
	public const string VERSION = "X3WebIndia - 15w";
	public const string BUILD_DATE = "Tuesday, 2007 January 16 at 15:16:31";
	public const string BUILD_NUM = "15w-2007,01,16-15:16:31";

	private bool pVOn = false;

	private bool pZOn = false;

	/// <summary>
	/// NULL_CHAR means no thousand separator, and hasFmtCtxThousandSep then reports false.
	/// </summary>
	private char pThousandSep = NULL_CHAR;

	private char pDecimalSep = '.';

	/// <summary>
	/// Stays NULL_INT until setUserDateFormat runs, which makes checkInitialized fail.
	/// </summary>
	private int pDateOrder = NULL_INT;

	private char pDateSeparator = NULL_CHAR;

	private int pDatePivot = NULL_INT;

	private CJFmtMonthList pMonthList = new CJFmtMonthList();

	/// <summary>
	/// Format controls added at run time through setNewDynamicFormat; they are looked up after the
	/// standard controls.
	/// </summary>
	private CJFmtFomatDynList pFmtCtrlDynList = new CJFmtFomatDynList();

	/// <summary>
	/// Cache of output formats keyed by descriptor string; pFmtInputList below caches input formats
	/// separately, so one descriptor can have one entry in each.
	/// </summary>
	private Hashtable pFmtDescrList = Hashtable.Synchronized(new Hashtable());

	private Hashtable pFmtInputList = Hashtable.Synchronized(new Hashtable());

	/// <summary>
	/// Gathers every missing setting into one message rather than stopping at the first, then
	/// throws through errorPost. The decimal separator starts as '.', and setUserDecimalSep never
	/// stores NULL_CHAR, so in practice only the month list, pivot and order can fail here.
	/// </summary>
	protected internal virtual void checkInitialized()
	{
		StringBuilder aSB = new StringBuilder();
		if (!pMonthList.isValid())
			aSB.Append("- Months list not valid [" + pMonthList.ToString() + "\n");

		if (pDecimalSep == NULL_CHAR)
			aSB.Append("- Decimal separator not initialized\n");

		if (pDatePivot == NULL_INT)
			aSB.Append("- Pivot date not initialized\n");

		if (pDateOrder == NULL_INT)
			aSB.Append("- Date order not initialized\n");

		if (aSB.Length != 0)
			errorPost("!! FORMATER NOT VALID !!!\n" + aSB);

	}

	/// <summary>
	/// Uses the format already stored on the IFormat when there is one; otherwise it resolves the
	/// format from the descriptor text and stores it back, so each later call on the same IFormat
	/// skips the cache lookup. errorPost throws, so a null aFormat never reaches the dereference.
	/// </summary>
	public virtual CJFmtFormat getFmtFormat(IFormat aFormat)
	{
		CJFmtFormat result = null;
		if (aFormat == null)
			errorPost("Null format object");

		if (aFormat.jFmtHasFormat())
			result = aFormat.jFmtGetFormat();
		else
		{
			result = getFmtFormat(aFormat.getString());
			aFormat.jFmtStoreFormat(result);
		}

		return result;
	}

	/// <summary>
	/// Creates the output format on the first request for a descriptor and reuses it on every later
	/// request.
	/// </summary>
	public virtual CJFmtFormat getFmtFormat(string aDescr)
	{
		CJFmtFormat cJFmtFormat = (CJFmtFormat)pFmtDescrList[aDescr];
		if (cJFmtFormat == null)
		{
			cJFmtFormat = CJFmtFormat.newFormat(aDescr, this, aInputFmt: false);
			pFmtDescrList[aDescr] = cJFmtFormat;
		}

		return cJFmtFormat;
	}

	/// <summary>
	/// Descriptor-string entry point used by the public wrapper; aX3Data is passed to the format
	/// unchanged.
	/// </summary>
	public virtual string formatField(string aFmt, string aValue, bool aX3Data)
	{
		checkInitialized();
		return getFmtFormat(aFmt).formatField(this, aValue, aX3Data);
	}

	public virtual string unformatField(string aFmt, string aValue, bool aX3Data)
	{
		checkInitialized();
		return getFmtFormat(aFmt).unformatField(this, aValue, aX3Data);
	}

	/// <summary>
	/// Overrides the base error hook so that every reported error becomes a CJFmtException thrown
	/// to the caller.
	/// </summary>
	public override void errorPost(string aMsg)
	{
		throw new CJFmtException(aMsg);
	}

	public virtual void toConsole(string aMsg)
	{
		Console.Out.WriteLine(aMsg);
	}

	public virtual bool fmtCtxIsVOn()
	{
		return isVOn();
	}

	public virtual bool fmtCtxDateIsZOn()
	{
		return isZOn();
	}

	public virtual string fmtCtxGetMonth(int aMonth)
	{
		return pMonthList.getMonth(aMonth);
	}

	public virtual int fmtCtxGetMonth(string aMonth)
	{
		return pMonthList.getMonthRank(aMonth);
	}

	public virtual char fmtCtxThousandSep()
	{
		return pThousandSep;
	}

	public virtual bool hasFmtCtxThousandSep()
	{
		return pThousandSep != NULL_CHAR;
	}

	public virtual char fmtCtxDecimalSep()
	{
		// Falls back to '.' if the separator is NULL_CHAR, so formats always receive a real
		// character.
		return (pDecimalSep != NULL_CHAR) ? pDecimalSep : '.';
	}

	public virtual char fmtCtxDateSep()
	{
		return pDateSeparator;
	}

	public virtual int fmtCtxDatePivot()
	{
		// The defaults apply only to callers of this accessor; checkInitialized still rejects an
		// unset pivot or order.
		return (pDatePivot == NULL_INT) ? FTM_X3DATE_DEF_PIVOT : pDatePivot;
	}

	public virtual int fmtCtxDateOrder()
	{
		return (pDateOrder == NULL_INT) ? FTM_X3DATE_DEF_ORDER : pDateOrder;
	}

	public virtual void fmtCtxTrace(string aMsg)
	{
		toConsole(aMsg);
	}

	public virtual void fmtCtxWarning(string aMsg)
	{
		toConsole("!!WARNING!! [" + aMsg + "]");
	}

	/// <summary>
	/// Returns null for NULL_CHAR. Otherwise standard controls are searched first and the dynamic
	/// list only when no standard control matches, so a dynamic control with a standard code is
	/// never found here. The code is passed by reference, so each lookup can change it.
	/// </summary>
	public virtual CJFmtCtrl fmtCtxGetFmtCtrl(ref char aCode)
	{
		if (aCode == NULL_CHAR)
			return null;
		CJFmtCtrl cJFmtCtrl = CJFmtCtrl.getFmtCtrlStandard(ref aCode);
		if (cJFmtCtrl == null)
			cJFmtCtrl = pFmtCtrlDynList.getFmtCtrl(ref aCode);
		return cJFmtCtrl;
	}

	public virtual bool fmtCtxHasDynFmtCtrl(char aCode)
	{
		return pFmtCtrlDynList.contains(aCode);
	}

	/// <summary>
	/// Same lazy caching as getFmtFormat(string), but builds input formats in their own table.
	/// </summary>
	public virtual CJFmtFormat fmtCtxGetInputFormat(string aDescr)
	{
		CJFmtFormat cJFmtFormat = (CJFmtFormat)pFmtInputList[aDescr];
		if (cJFmtFormat == null)
		{
			cJFmtFormat = CJFmtFormat.newFormat(aDescr, this, aInputFmt: true);
			pFmtInputList[aDescr] = cJFmtFormat;
		}

		return cJFmtFormat;
	}

	/// <summary>
	/// Writes each setting as a labelled value. An unset thousand separator is written as an empty
	/// string, and unset date settings read "not initialized", then the dynamic controls add their
	/// own description.
	/// </summary>
	public virtual StringBuilder addDescrInSB(StringBuilder aSB)
	{
		addInStringDescr(aSB, LABEL_KIND, getKindLabel());
		addInStringDescr(aSB, LABEL_VON, pVOn);
		addInStringDescr(aSB, LABEL_ZON, pZOn);
		addInStringDescr(aSB, LABEL_DECSEP, Convert.ToString(fmtCtxDecimalSep()));
		addInStringDescr(aSB, LABEL_THOUSANDSEP, hasFmtCtxThousandSep() ? fmtCtxThousandSep().ToString() : "");
		addInStringDescr(aSB, LABEL_DATEORDER, getLabelDateOrder());
		addInStringDescr(aSB, LABEL_DATESEP, getLabelDateSep());
		addInStringDescr(aSB, LABEL_DATEPIVOT, getLabelDatePivot());
		addInStringDescr(aSB, LABEL_MONTHS, getLabelMonthList());
		pFmtCtrlDynList.addDescrInSB(aSB);
		return aSB;
	}

	private string getLabelDateOrder()
	{
		return (pDateOrder != NULL_INT) ? pDateOrder.ToString() : "not initialized";
	}

	private string getLabelDateSep()
	{
		return (pDateSeparator != NULL_CHAR) ? pDateSeparator.ToString() : "not initialized";
	}

	private string getLabelDatePivot()
	{
		return (pDatePivot != NULL_INT) ? pDatePivot.ToString() : "not initialized";
	}

	private string getLabelMonthList()
	{
		return pMonthList.isValid() ? pMonthList.ToString() : "not initialized";
	}

	/// <summary>
	/// Only the initial StringBuilder capacity, 32 plus the dynamic list's estimate; the builder
	/// grows as needed.
	/// </summary>
	public virtual int getLengthOfDescr()
	{
		return 32 + pFmtCtrlDynList.getLengthOfDescr();
	}

	public virtual string toStringDescr()
	{
		return addDescrInSB(new StringBuilder(getLengthOfDescr())).ToString();
	}

	public override string ToString()
	{
		return toStringDescr();
	}

	public virtual bool traverseChilds(ITraverser aTraverser)
	{
		return pFmtCtrlDynList.traverseChilds(aTraverser);
	}

	/// <summary>
	/// Pads the whole builder, not just the text appended here, to 25 characters; for example a
	/// length of 18 after the class name and code gets 7 spaces.
	/// </summary>
	public virtual StringBuilder addInstanceInfosInSB(StringBuilder aSB)
	{
		addClasseNameAndCodeInSB(aSB, this);
		int len = aSB.Length;
		if (len < 25)
			aSB.Append(buildStringFromChar(' ', 25 - len));

		return aSB;
	}

	public virtual void end()
	{
	}

	public virtual string formatField(IFormat aFormat, string aValue)
	{
		return formatField(aFormat, aValue, aRoughData: false);
	}

	public virtual string formatField(IFormat aFormat, string aValue, bool aRoughData)
	{
		checkInitialized();
		return getFmtFormat(aFormat).formatField(this, aValue, aRoughData);
	}

	public virtual string formatRoughData(IFormat aFormat, string aValue)
	{
		return formatField(aFormat, aValue, aRoughData: true);
	}

	public virtual string inputGetFocusInValue(IFormat aFormat, string aDisplayedValue)
	{
		checkInitialized();
		return getFmtFormat(aFormat).inputGetFocusInValue(this, aDisplayedValue);
	}

	/// <summary>
	/// Unlike the other input calls, this one does not run checkInitialized first.
	/// </summary>
	public virtual bool inputCheckChar(IFormat aFormat, char aChar)
	{
		return getFmtFormat(aFormat).inputCheckChar(this, aChar);
	}

	public virtual string inputGetFocusOutValue(IFormat aFormat, string aInputValue)
	{
		checkInitialized();
		return getFmtFormat(aFormat).inputGetFocusOutValue(this, aInputValue);
	}

	public virtual int getKind()
	{
		return FORMATER_JAVA;
	}

	public virtual string getKindLabel()
	{
		return LABEL_FORMATER_JAVA;
	}

	public virtual bool hasDynamicFormats()
	{
		return !pFmtCtrlDynList.isEmpty();
	}

	internal virtual void clearDynamicFormats()
	{
		pFmtCtrlDynList.clear();
	}

	public virtual bool hasModifiedDynamicFormats()
	{
		return pFmtCtrlDynList.isModified();
	}

	public virtual bool hasModifiedMonthList()
	{
		return pMonthList.isModified();
	}

	/// <summary>
	/// True when the month list or the dynamic controls changed since the last razModifications,
	/// which clears both flags.
	/// </summary>
	public virtual bool isModified()
	{
		return hasModifiedMonthList() || hasModifiedDynamicFormats();
	}

	public virtual void razModifications()
	{
		pMonthList.razModifications();
		pFmtCtrlDynList.razModifications();
	}

	public virtual bool isValid()
	{
		return true;
	}

	public virtual bool isVOn()
	{
		return pVOn;
	}

	public virtual bool isZOn()
	{
		return pZOn;
	}

	public virtual void setMonthList(string[] aMonthList)
	{
		pMonthList.load(aMonthList);
	}

	public virtual void setMonthList(string aMonthList)
	{
		pMonthList.load(aMonthList);
	}

	public virtual void setNewDynamicFormat(string aCode, string aFormat, string aComplement)
	{
		pFmtCtrlDynList.addFormat(this, aCode, aFormat, aComplement);
	}

	/// <summary>
	/// Only the first character of aSeparator is kept; null or empty gives '/'. For example "-."
	/// stores '-'.
	/// </summary>
	public virtual void setUserDateFormat(int aOrdre, string aSeparator, int aDatePivot)
	{
		pDateOrder = aOrdre;
		pDateSeparator = ((aSeparator != null && aSeparator.Length != 0) ? aSeparator[0] : '/');
		pDatePivot = aDatePivot;
	}

	/// <summary>
	/// An empty or null separator turns digit grouping off by storing NULL_CHAR.
	/// </summary>
	public virtual void setUserThousandSep(string aSeparator)
	{
		if (aSeparator == null || aSeparator.Length == 0)
			pThousandSep = NULL_CHAR;
		else
			pThousandSep = aSeparator[0];

	}

	/// <summary>
	/// An empty or null separator falls back to '.', so the decimal separator is never NULL_CHAR
	/// after this call.
	/// </summary>
	public virtual void setUserDecimalSep(string aSeparator)
	{
		char c;
		if (aSeparator == null || aSeparator.Length == 0)
			c = '.';
		else
			c = aSeparator[0];

		pDecimalSep = c;
	}

	public virtual void setVOn(bool aVOn)
	{
		pVOn = aVOn;
	}

	public virtual void setZOn(bool aZOn)
	{
		pZOn = aZOn;
	}

	/// <summary>
	/// Has no effect; tracing always writes to the console through toConsole.
	/// </summary>
	public virtual void setTraceConsole(bool aTraceConsole)
	{
	}

	public virtual bool traverseMonth(ITraverser aTraverser)
	{
		return pMonthList.traverseChilds(aTraverser);
	}

	public virtual string unformatField(IFormat aFormat, string aValue)
	{
		return unformatField(aFormat, aValue, aRoughData: false);
	}

	public virtual string unformatField(IFormat aFormat, string aValue, bool aRoughData)
	{
		checkInitialized();
		return getFmtFormat(aFormat).unformatField(this, aValue, aRoughData);
	}

	public virtual string unformatToRoughData(IFormat aFormat, string aValue)
	{
		return unformatField(aFormat, aValue, aRoughData: true);
	}

	public virtual void setOneMonth(int aNum, string aMonth)
	{
		pMonthList.setOneMonth(aNum, aMonth);
	}

	public virtual void setVOn()
	{
		pVOn = true;
	}

	public virtual void setZOn()
	{
		pZOn = true;
	}

	public virtual void setVOff()
	{
		pVOn = false;
	}

	public virtual void setZOff()
	{
		pZOn = false;
	}

	public virtual string getJVMInfo()
	{
		return "";
	}

	public virtual string getSystProp(string aProp)
	{
		return "";
	}

	public virtual string getVersion()
	{
		return BUILD_NUM;
	}

	public virtual string getLastException()
	{
		return "";
	}

	public virtual string getFormaterInfo()
	{
		return toStringDescr();
	}
}

/// <summary>
/// COM-visible wrapper; ClassInterfaceType.None exposes only the implemented interfaces to COM
/// clients.
/// </summary>
[ProgId("X3Formater.CJFmtFormaterPublic")]
[Guid("8F8CDDC4-E90D-44c1-8D2C-CA673472F73A")]
[ClassInterface(ClassInterfaceType.None)]
public class CJFmtFormaterPublic : IJFmtFormater, IObjectSafety
{
	private const long serialVersionUID = -9025811376141903385L;

	private static string exceptionStack(string aShift, Exception e)
	{
		return e.StackTrace;
	}

	/// <summary>
	/// Reports SafeForScripting as both supported and enabled for any requested interface id.
	/// </summary>
	public void GetInterfaceSafetyOptions(ref Guid riid, out int supportedOptions, out int enabledOptions)
	{
		supportedOptions = (enabledOptions = (int)ObjectSafetyFlags.SafeForScripting);
	}

	/// <summary>
	/// Ignores the requested options, so the Get method keeps reporting the same flags.
	/// </summary>
	public void SetInterfaceSafetyOptions(ref Guid riid, int optionSetMask, int enabledOptions)
	{
	}

	/// <summary>
	/// Created in the constructor and used by every forwarding method.
	/// </summary>
	private CJFmtFormater pFormater = null;

	/// <summary>
	/// Set by each catch block below; nothing in this class resets it to null, so once a call fails
	/// hasLastException stays true and later failures overwrite the stored exception.
	/// </summary>
	private Exception pLastException = null;

	public CJFmtFormaterPublic()
	{
		pFormater = new CJFmtFormater();
	}

	/// <summary>
	/// Records the exception and then rethrows it, so the COM caller still sees the failure and can
	/// read the details afterwards through getLastException.
	/// </summary>
	public virtual string formatField(string aFormat, string aValue, bool aBrut)
	{
		try
		{
			return pFormater.formatField(aFormat, aValue, aBrut);
		}
		catch (Exception ex)
		{
			pLastException = ex;
			throw ex;
		}
	}

	/// <summary>
	/// Produces one "name=[value]" entry, for example "os.version=[...]" with the text from
	/// getSystProp.
	/// </summary>
	private string formatOneJVMInfo(string aProp)
	{
		return new StringBuilder().Append(aProp).Append('=').Append('[')
			.Append(getSystProp(aProp))
			.Append(']')
			.ToString();
	}

	public virtual string getFormaterInfo()
	{
		return pFormater.getFormaterInfo();
	}

	/// <summary>
	/// Joins three entries with newlines and puts no newline after the last one.
	/// </summary>
	public virtual string getJVMInfo()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(formatOneJVMInfo("os.version")).Append('\n');
		stringBuilder.Append(formatOneJVMInfo("net.version")).Append('\n');
		stringBuilder.Append(formatOneJVMInfo("net.vendor"));
		return stringBuilder.ToString();
	}

	public virtual bool hasLastException()
	{
		return pLastException != null;
	}

	private void  setLastException(Exception e)
	{
		pLastException = e;
	}

    /// <summary>
    /// Returns an empty string when no failure was recorded; otherwise three titled sections for
    /// the type name, the message and the stack trace.
    /// </summary>
    public virtual string getLastException()
    {
        if (!hasLastException())
            return "";
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("EXCEPTION\n").Append(' ')
            .Append(pLastException.GetType().FullName)
            .Append('\n');
        stringBuilder.Append("MESSAGE\n").Append(' ')
            .Append(pLastException.Message)
            .Append('\n');
        stringBuilder.Append("STACK\n")
            .Append(exceptionStack(" ", pLastException));
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Maps a few property names to runtime values and accepts the java.* names as aliases of the
    /// net.* ones. Unknown names return an explanatory string instead of throwing.
    /// </summary>
    public virtual string getSystProp(string aProp)
    {
        try
        {
            if ("os.version".Equals(aProp))
                return $"{Environment.OSVersion}";
            if ("net.version".Equals(aProp) || "java.version".Equals(aProp))
                return $"{Environment.Version}";
            if ("net.vendor".Equals(aProp) || "java.vendor".Equals(aProp))
                return "Microsoft";
            return aProp + " is not available in .Net framework";
        }
        catch (Exception e1)
        {
            return "getSystProp(" + aProp + ") - Error:" + e1.Message;
        }
    }

    public virtual string getVersion()
	{
		return pFormater.getVersion();
	}

	public virtual void setMonthList(string aMonthList)
	{
		try
		{
			pFormater.setMonthList(aMonthList);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	public virtual bool hasDynamicFormats()
	{
		return pFormater.hasDynamicFormats();
	}

	/// <summary>
	/// Unlike the setters, this is not wrapped, so a failure here is not recorded as the last
	/// exception.
	/// </summary>
	public virtual void clearDynamicFormats()
	{
		pFormater.clearDynamicFormats();
	}

	public virtual void setNewDynamicFormat(string aCode, string aFormat, string aComplement)
	{
		try
		{
			pFormater.setNewDynamicFormat(aCode, aFormat, aComplement);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	public virtual void setOneMonth(int aNum, string aMonth)
	{
		try
		{
			pFormater.setOneMonth(aNum, aMonth);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	/// <summary>
	/// Must be called before any format or unformat call, because it is the only way to set the
	/// date order and pivot that checkInitialized requires.
	/// </summary>
	public virtual void setUserDateFormat(int aOrdre, string aSeparator, int aDatePivot)
	{
		try
		{
			pFormater.setUserDateFormat(aOrdre, aSeparator, aDatePivot);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	public virtual void setUserDecimalSep(string aSeparator)
	{
		try
		{
			pFormater.setUserDecimalSep(aSeparator);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	public virtual void setUserThousandSep(string aSeparator)
	{
		try
		{
			pFormater.setUserThousandSep(aSeparator);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}

	public virtual void setVOff()
	{
		pFormater.setVOff();
	}

	public virtual void setVOn()
	{
		pFormater.setVOn();
	}

	public virtual void setZOff()
	{
		pFormater.setZOff();
	}

	public virtual void setZOn()
	{
		pFormater.setZOn();
	}

	/// <summary>
	/// Same capture-and-rethrow pattern as formatField, going through setLastException.
	/// </summary>
	public virtual string unformatField(string aFormat, string aValue, bool aBrut)
	{
		try
		{
			return pFormater.unformatField(aFormat, aValue, aBrut);
		}
		catch (Exception ex)
		{
			setLastException(ex);
			throw ex;
		}
	}
}
