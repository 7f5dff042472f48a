/*
 * Keeps a synchronized, ordered list of dynamic format controls, each keyed by one code character.
 * addFormat replaces an entry with the same code in place or appends a new one, and raises a
 * modified flag that razModifications clears. Lookups scan the list linearly, comparing each
 * control's code. The same list feeds the text description (a count label, then one line per
 * control) and traversal by an ITraverser, which can stop early.
 */
namespace com.lornetro.x3.formaterJ
{
	using System;
	using System.Collections;
	using CJFmtCtrl = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrl;
	using CJFmtCtrlDyn = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDyn;
	using IDescriber = com.lornetro.util.IDescriber;
	using ITraverser = com.lornetro.util.ITraverser;
	using ITraverser_Fields = com.lornetro.util.ITraverser_Fields;
	using ITraversable = com.lornetro.util.ITraversable;

	public class CJFmtFomatDynList : CJFmtObject, IDescriber, ITraversable
	{
		
		private const String LABEL_NB_DYN_FMT = "NbDynFormat";
		
		// Liste des Controleur de Format en dynamique (config)
		// Liste d'objets "CJFmtCtrl"
		private ArrayList pFmtCtrlDynList = System.Collections.ArrayList.Synchronized(new ArrayList(10));
		
		// Indique que la liste à etait modifiee par la methode addFormat
		private bool pIsModified = false;
		
		public virtual bool isEmpty()
		{
			return pFmtCtrlDynList.Count == 0;
		}

		/// <summary>
		/// Empties the list without changing the modified flag.
		/// </summary>
		internal virtual void  clear()
		{
			pFmtCtrlDynList.Clear();
		}
		
		public virtual bool contains(char aCode)
		{
			// Delegates to the linear scan in getFmtCtrl; ref is passed only because that
			// signature requires it.
			return getFmtCtrl(ref aCode) != null;
		}
		
		public virtual CJFmtCtrl getFmtCtrl(ref char aCode)
		{
			int size = pFmtCtrlDynList.Count;
			for (int i = 0; i < size; i++)
			{
				CJFmtCtrl ctrl = (CJFmtCtrl) pFmtCtrlDynList[i];
				// The first match wins. Codes stay unique as long as entries are only added
				// through addFormat, which replaces.
				if (ctrl.getCode().Equals(aCode))
				{
					return ctrl;
				}
			}
			return null;
		} // getFmtCtrl
		
		/// <summary> 
		/// Return index of format control char
		/// if format char not found return -1
		/// </summary>
		/// <param name="aCode">char</param>
		/// <returns> index of format control char, if not found return -1
		/// </returns>
		public virtual int getFmtCtrlIdx(ref char aCode)
		{
			// The same scan as getFmtCtrl, but it returns the position so addFormat can replace an
			// entry in place.
			int size = pFmtCtrlDynList.Count;
			for (int i = 0; i < size; i++)
			{
				CJFmtCtrl ctrl = (CJFmtCtrl) pFmtCtrlDynList[i];
				if (ctrl.getCode().Equals(aCode))
				{
					return i;
				}
			}
			return - 1;
		}

		public virtual bool isModified()
		{
			return pIsModified;
		}

		public virtual void  razModifications()
		{
			pIsModified = false;
		}
		
		public  override System.String ToString()
		{
			return toStringDescr();
		}
		

		/*******************************
		* Methodes liees au format Dyn
		*******************************/
		public virtual void  addFormat(IJFmtContext aCtx, System.String aCode, System.String aFormat, System.String aComplement)
		{
			// A null or empty code is ignored and the flag is left as it was. Only the first
			// character is used, so codes "AB" and "A" share the key 'A'.
			if (aCode == null || aCode.Length == 0)
				return ;
			
			char code = aCode[0];
			int idx = getFmtCtrlIdx(ref code);
			
			System.Object ctrlDyn = CJFmtCtrlDyn.newFmtCtrlDyn(aCtx, ref code, aFormat, aComplement);
			
			// Replacing keeps the original position, so description and traversal order follow
			// first insertion.
			if (idx != - 1)
				pFmtCtrlDynList[idx] = ctrlDyn;
			else
				pFmtCtrlDynList.Add(ctrlDyn);
			
			// Set on every add that reaches this point, even when the replacement equals the old
			// entry.
			pIsModified = true;
		}
		
		//*******************************
		// Methodes liees a IDescriber
		//*******************************
		public virtual int getLengthOfDescr()
		{
			// Sums each control's description length. toStringDescr uses this only as the initial
			// StringBuilder capacity; the label and newlines are not counted, and the builder
			// grows as needed.
			int len = 0;
			if (!isEmpty())
			{
				int size = pFmtCtrlDynList.Count;
				for (int i = 0; i < size; i++)
				{
					// Every entry is cast to CJFmtCtrlDyn.
					CJFmtCtrlDyn ctrlDyn = (CJFmtCtrlDyn) pFmtCtrlDynList[i];
					len += ctrlDyn.getLengthOfDescr();
				}
			}
			return len;
		}
		
		public virtual System.String toStringDescr()
		{
			return addDescrInSB(new System.Text.StringBuilder(getLengthOfDescr())).ToString();
		}
		
		public virtual System.Text.StringBuilder addDescrInSB(System.Text.StringBuilder aSB)
		{
			// An empty list still writes the label, with count 0.
			if (isEmpty())
			{
				CJFmtObject.addInStringDescr(aSB, LABEL_NB_DYN_FMT, 0);
			}
			else
			{
				int size = pFmtCtrlDynList.Count;
				CJFmtObject.addInStringDescr(aSB, LABEL_NB_DYN_FMT, size);
				for (int i = 0; i < size; i++)
				{
					CJFmtCtrlDyn ctrlDyn = (CJFmtCtrlDyn) pFmtCtrlDynList[i];
					aSB.Append('\n');
					ctrlDyn.addDescrInSB(aSB);
				}
			}
			return aSB;
		}

		
		//*******************************
		// Methodes liees a ITraversable
		//*******************************
		public virtual bool traverseChilds(ITraverser aTraverser)
		{
			if (!isEmpty())
			{
				int l = pFmtCtrlDynList.Count;
				// Each entry is passed with its index. A STOP_TRAVERSING answer returns at once,
				// and the remaining entries are not visited.
				for (int i = 0; i < l; i++)
				if (aTraverser.doWhenTraverse(pFmtCtrlDynList[i], i) == ITraverser_Fields.STOP_TRAVERSING)
						return ITraverser_Fields.STOP_TRAVERSING;
			}
			
			return ITraverser_Fields.CONTINUE_TRAVERSING;
		}
	}
}
