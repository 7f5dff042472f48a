/*
 * Holds up to twelve month names and resolves typed names to their 1-based month number. Each load
 * resets the state, stores the names in order and indexes every upper-cased prefix of four or more
 * characters (or the whole name if shorter). check then posts an error for a null list or one
 * outside 1 to 12 entries. setOneMonth removes a name's prefixes before adding its replacement,
 * and addMonth sets pIsModified, so it is true after any load until razModifications clears it.
 */
using System;
using System.Collections;
using com.lornetro.util;

namespace com.lornetro.x3.formaterJ
{
	public class CJFmtMonthList : CJFmtObject, ITraversable
	{
		private System.String[] pMonthList = null;
		private bool pIsModified = false;
		private System.Collections.Hashtable pMonthsByName = null;
		
		public CJFmtMonthList()
		{
			// Null
		}
		
		public virtual void  load(System.String aMonthList)
		{
			reset();
			try
			{
				// Names are separated by ';', one month per token.
				SupportClass.Tokenizer lTokenizer = new SupportClass.Tokenizer(aMonthList, ";");
				int lNbToken = lTokenizer.Count;
				pMonthList = new System.String[lNbToken];
				pMonthsByName = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
				for (int i = 0; i < lNbToken; i++)  
					addMonth(i, lTokenizer.NextToken());
				check();
			}
			catch (System.Exception e)
			{
				errorPost(e.Message + " - MonthList[" + aMonthList + "]");
			}
		}
		
		public virtual void  load(System.String[] aMonthList)
		{
			reset();
			if (aMonthList != null)
			{
				int lNbToken = aMonthList.Length;
				pMonthList = new System.String[lNbToken];
				pMonthsByName = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
				for (int i = 0; i < lNbToken; i++)
					addMonth(i, aMonthList[i]);
			}
			check();
		}
		
		private void  reset()
		{
			pMonthList = null;
			pIsModified = false;
			pMonthsByName = null;
		}
		
		public virtual bool isValid()
		{
            // A list is valid only with 1 to 12 names and its prefix index built.
            return (pMonthList != null) && (pMonthsByName != null) && (pMonthList.Length > 0) && (pMonthList.Length <= 12);
		}

		public virtual bool isModified()
		{
			return pIsModified;
		}
		
		public virtual void  razModifications()
		{
			pIsModified = false;
		}

		public virtual System.String getMonth(int aMonth)
		{
			// Month numbers are 1-based; out-of-range numbers or an invalid list give null.
			if (isValid() && aMonth > 0 && aMonth <= pMonthList.Length)
			{
				return pMonthList[aMonth - 1];
			}
			return null;
		}

		public virtual int getMonthRank(System.String aMonth)
		{
            if (pMonthsByName == null)
                return NULL_INT;

            // The lookup uses the exact upper-cased key, so 'janu' and 'JANUARY' both find 1 while
            // 'JAN' finds nothing; it returns NULL_INT when the key is absent or nothing is
            // loaded.
            return (int?) pMonthsByName[aMonth.ToUpper()] ?? NULL_INT;
		}
		
		public override System.String ToString()
		{
			if (pMonthList == null)
			{
				return "";
			}
			
			System.Text.StringBuilder lBuff = new System.Text.StringBuilder();
			for (int i = 0; i < pMonthList.Length; i++)
			{
				if (lBuff.Length != 0)
					lBuff.Append(";");
				lBuff.Append("[").Append(i + 1).Append("]").Append(pMonthList[i]);
			}
			
			return lBuff.ToString();
		}
		
		public virtual void  addMonth(int aMonthIdx, System.String aMonth)
		{
            if (aMonth == null || aMonth.Length == 0)
                errorPost("Bad month list - Month[" + (aMonthIdx + 1) + "] is null or empty.");
			
			pMonthList[aMonthIdx] = aMonth;
			
			int lMonthLen = aMonth.Length;
			// 'January' registers JANU, JANUA, JANUAR and JANUARY; 'May' registers only MAY.
			int lMinNameLen = (lMonthLen >= 4) ? 4 : lMonthLen;
			for (int i = lMinNameLen; i <= lMonthLen; i++)
			{
				System.String lMonthByName = aMonth.Substring(0, i).ToUpper();
				// A prefix shared by two names maps to whichever was added last.
				pMonthsByName[lMonthByName] = aMonthIdx + 1;
			}
			
			pIsModified = true;
		}
		
		private void  removeMonth(int aNumIdx)
		{
            if (aNumIdx >= 0 && aNumIdx < pMonthList.Length && pMonthList[aNumIdx] != null)
			{
				System.String lMonth = pMonthList[aNumIdx];
				int lMonthLen = lMonth.Length;
				int lMinNameLen = (lMonthLen >= 4) ? 4 : lMonthLen;
				for (int i = lMinNameLen; i <= lMonthLen; i++)
				{
					System.String lMonthByName = lMonth.Substring(0, i).ToUpper();
					pMonthsByName.Remove(lMonthByName);
				}                
				pMonthList[aNumIdx] = null;
			}
		}
		
		public virtual void  check()
		{
			if (pMonthList == null)
				errorPost("Null month list");
			
            if (!isValid())
                errorPost("Bad month list - Nb months[" + pMonthList.Length+ "]");
		}
		
		public virtual void setOneMonth(int aNum, System.String aMonth)
		{
			// The number must be between 1 and 12 and inside the loaded list.
			if (aNum < 1 || aNum > 12 || aNum > pMonthList.Length)
			{
				errorPost("Bad month number [" + aNum + "][" + aMonth + "]");
			}
			removeMonth(aNum - 1);
			addMonth(aNum - 1, aMonth);
		}
        
		public virtual bool traverseChilds(ITraverser aTraverser)
		{

			if (isValid())
			{
				int lEnd = pMonthList.Length;
				for (int i = 0; i < lEnd; i++)
				{
                    // The traverser receives each name with its 0-based index and can stop the
                    // walk early.
                    if (aTraverser.doWhenTraverse(pMonthList[i], i) == ITraverser_Fields.STOP_TRAVERSING)
						return ITraverser_Fields.STOP_TRAVERSING;
				}
			}
			return ITraverser_Fields.CONTINUE_TRAVERSING;
		}
	}
}
