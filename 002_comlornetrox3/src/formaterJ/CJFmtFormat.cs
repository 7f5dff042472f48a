namespace com.lornetro.x3.formaterJ
{
	using System;
	using System.Text;
	using CJFmtCtrl = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrl;
	using CJFmtCtrlDateDay = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateDay;
	using CJFmtCtrlDateMonth = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateMonth;
	using CJFmtCtrlDateYear = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateYear;
	using CJFmtCtrlList = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlList;

	/// <summary>
	/// Base of every field format. It holds the parsed control list, the option flags and an
	/// optional separate format used while editing.
	/// </summary>
	public abstract class CJFmtFormat:CJFmtObject
	{
		
		private bool pOptNoInput = false;
		private bool pOptNoValueIfEmpty = false;
		/// <summary>
		/// Public and assigned only by parseFormatStop, so it stays null until parse has run.
		/// </summary>
		public CJFmtCtrlList pFmtCtrlList = null;
		private CJFmtAttribute pAttributes = null;
		
		private System.String pInputFmtDescr = null;
		/// <summary>
		/// Created lazily from pInputFmtDescr. When set to this object, the format serves as its
		/// own input format.
		/// </summary>
		private CJFmtFormat pInputFormat = null;
		
		private System.String pDescrStr = null;
		private bool pIsVisible = false;
		private bool pColor = false;
		
		public CJFmtFormat(bool aIsVisible, System.String aFormatStr)
		{
			pDescrStr = aFormatStr;
			pIsVisible = aIsVisible;
		}
		
		public abstract System.String formatField(IJFmtContext aCtx, System.String aValue, bool aX3Data);
		
		public abstract System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data);
		
		public virtual CJFmtCtrlList getFmtCtrlList()
		{
			return pFmtCtrlList;
		}

		public virtual bool optNoValueIfEmpty(IJFmtContext aCtx)
		{
			return pOptNoValueIfEmpty;
		}

		public virtual bool optNoInput()
		{
			return pOptNoInput;
		}
		
		protected internal virtual void  errorPostFormat(System.String aMsg)
		{
			errorPost(aMsg, getDescr());
		}
		
		public virtual System.String getString()
		{
			return pDescrStr;
		}
		
		public virtual bool isVisible()
		{
			return pIsVisible;
		}
		
		// ***********************************************************************
		// Gestion des formats d'input
		//***********************************************************************
		
		public virtual System.String inputGetFocusInValue(IJFmtContext aCtx, System.String aInputValue)
		{
			// Unformat using the current format
			System.String ret = unformatField(aCtx, aInputValue, true);
			
			// Format using the input format
			CJFmtFormat formatInput = inputGetFormat(aCtx);
			if (formatInput != null)
				ret = formatInput.formatField(aCtx, ret, true);
			else
				// Unformat using curreent format
				ret = unformatField(aCtx, ret, false);
			
			return ret;
		}

		public virtual System.String inputGetFocusOutValue(IJFmtContext aCtx, System.String aInputValue)
		{
			
			System.String ret = null;
			if (aInputValue != null && aInputValue.Length != 0)
			{
				CJFmtFormat formatInput = inputGetFormat(aCtx);
				
				// On focus out, the typed text goes through the input format: read, then unformat
				// to stored form, then format for display with the current format.
				if (formatInput != null)
				{
					// Unformat the value using the input format
					System.String tmpValue = formatInput.formatField(aCtx, aInputValue, false);
					if (tmpValue != null)
						tmpValue = formatInput.unformatField(aCtx, tmpValue, true);
					
					// Format the value using the current format
					ret = formatField(aCtx, tmpValue, true);
				}
				else
					// Format the value using the current format
					ret = formatField(aCtx, aInputValue, false);
			}
			else
				// Format the value using the current format
				ret = formatField(aCtx, aInputValue, false);
			
			return ret;
		}

		/// <summary>
		/// Check the input char is valid by Format Input
		/// 
		/// Format Input associeted to the currentFmt.
		/// Objectif : Generate the format input, and execute the method "inputCheckchar" for each
		/// formatControl store in this format
		/// </summary>
		/// <param name="aCtx">IJforamtContext</param>
		/// <param name="aChar">the char to control</param>
		/// <returns> A boolean</returns>
		public virtual bool inputCheckChar(IJFmtContext aCtx, char aChar)
		{
			CJFmtFormat fmt = inputGetFormat(aCtx);
			if (fmt != null)
			{
				CJFmtCtrlList ctrlList = fmt.getFmtCtrlList();
				if (ctrlList != null)
				{
					int size = ctrlList.getSize();
					for (int i = 0; i < size; i++)
					{
						CJFmtCtrl ctrl = ctrlList.getFmtCtrl(i);
						if (ctrl.inputCheckChar(aChar, aCtx))
							return true;
					}
				}
			}
			return false;
		}
		
		protected internal virtual CJFmtFormat inputGetFormat(IJFmtContext aCtx)
		{
			try
			{
				// Built only once. If building throws, null is returned and no value is cached, so
				// the next call tries again.
				if (pInputFormat == null && pInputFmtDescr != null)
					pInputFormat = inputInitFormat(aCtx);
				return pInputFormat;
			}
			catch (System.Exception)
			{
				return null;
			}
			
		}
		
		//***********************************************************************
		// Methodes de parsing
		//***********************************************************************
		
		
		protected internal virtual CJFmtFormat inputInitFormat(IJFmtContext aCtx)
		{
			return aCtx.fmtCtxGetInputFormat(pInputFmtDescr);
		}
		
		
		public virtual bool isInputFormat()
		{
			return pInputFormat == this;
		}
		
		public virtual void  parse(IJFmtContext aCtx, System.String aOptionStr, System.String aFormatStr, bool aInputFmt)
		{
			// Parser les Options
			parseOptionStr(aOptionStr);
			
			System.Text.StringBuilder descrInput = new System.Text.StringBuilder();
			parseFormatStr(aCtx, aFormatStr, descrInput);
			
			
			// A separate input format is derived only for a main format with options and accepted
			// format characters. Its description is the first option character, then 'z', then ':'
			// and the collected characters.
			if (!aInputFmt && aOptionStr.Length > 0 && descrInput.Length > 0)
			{
				System.Text.StringBuilder b = new System.Text.StringBuilder();
				b.Append(aOptionStr[0]);
				b.Append('z');
				pInputFmtDescr = b.Append(':').Append(descrInput).ToString();
				pInputFormat = null;
			}
			else
			{
				pInputFmtDescr = null;
				// Marks this format as its own input format, so isInputFormat() becomes true.
				pInputFormat = this;
			}
		}
		
		//********************************************************************
		// Formats Controls
		//*******************************************************************
		public virtual void  parseFormatStr(IJFmtContext aCtx, System.String aFormatStr, System.Text.StringBuilder aDescrInputStr)
		{
			int len = aFormatStr.Length;
			// Position de la description du format
			// il faut ajouter +1 pour "sauter" les ':'
			int descrIdx = pDescrStr.IndexOf(':') + 1;
			bool lastDigit = false;
			bool lastDigitFlg = false;
			char c;
			
			CJFmtParserCtx parseCtx = parseFormatNewCtx();
			
			parseFormatStart(parseCtx);
			
			for (int i = 0; i < len; i++)
			{
				// lastDigit tells whether the previous character was a count digit. commentOpen
				// uses it to decide whether a '[' may follow.
				lastDigit = lastDigitFlg;
				lastDigitFlg = false;
				c = aFormatStr[i];
				
				// Inside a comment every character except ']' becomes literal text, and '[' does
				// not open a nested comment.
				if (!parseCtx.comment() && c == '[')
				{
					if (!parseCtx.commentOpen(lastDigit))
						parseErrorBadChar(c, descrIdx + i);
				}
				else if (c == ']')
					parseCtx.commentClose();
				else if (parseCtx.comment())
					parseCtx.addComment(CJFmtCtrl.newFmtCtrlComment(c));
				else if (c == '>')
				{
					if (!parseCtx.addSplit())
						parseErrorBadChar(c, descrIdx + i);
				}
				else
				{
					if (isDigit(c))
					{
						lastDigitFlg = true;
						if (!parseCtx.counterAdd(c))
							parseErrorBadChar(c, descrIdx + i);
					}
					else if (parseFormatCheck(c, parseCtx, aCtx))
					{
						char c2 = c;
						CJFmtCtrl ctrl = aCtx.fmtCtxGetFmtCtrl(ref c2);
						// Posting the error is expected to stop parsing; otherwise addFormatChar
						// is called with a null control.
						if (ctrl == null)
							parseErrorBadChar(c, descrIdx + i);
						
						if (!parseCtx.addFormatChar(c, ctrl))
							parseErrorBadChar(c, descrIdx + i);
					}
					else
						parseErrorBadChar(c, descrIdx + i);
					
					// Only count digits and format characters are copied into the input
					// description; comments and '>' splits are left out.
					aDescrInputStr.Append(c);
				}
			}
			
			// Checked only for a non-empty format. A failure is reported one position past the
			// last character.
			if (len != 0 && !(parseCtx.endParsing(aCtx)))
				parseErrorBadChar(aFormatStr[len - 1], descrIdx + len);
			parseFormatStop(parseCtx);
		}

		protected internal virtual void  parseFormatStart(CJFmtParserCtx aCtx)
		{
		}
		
		protected internal virtual CJFmtParserCtx parseFormatNewCtx()
		{
			return new CJFmtParserCtx();
		}
		
		protected internal abstract bool parseFormatCheck(char aChar, CJFmtParserCtx aParseCtx, IJFmtContext aFmtCtx);
		
		protected internal virtual void  parseFormatStop(CJFmtParserCtx aCtx)
		{
			pFmtCtrlList = aCtx.getFmtCtrlList();
		}
		
		protected internal virtual void  parseErrorBadChar(char aChar, int aIdx)
		{
			parseError("Unexpected format character [" + aChar + "]", aIdx);
		}
		
		protected internal virtual void  parseError(System.String aMsg, int aIdx)
		{
			errorPost(aMsg + " - Position[" + (aIdx + 1) + "]", getDescr());
		}

		
		// Methode publique permettant de recuperer un format d'affichage lie au descripteur de format
		// le descripteur de format est parsé, et les format d'affichage sont crées.
		// Arg:   Contient le format a parser, et les options
		public static CJFmtFormat newFormat(System.String aFormatDescr, IJFmtContext aCtx, bool aInputFmt)
		{
			System.String err = null;
			CJFmtFormat ret = null;
			// Check the format represent by aFormatDescr,
			if (aFormatDescr != null)
			{
				int len = aFormatDescr.Length;
				
				if (len != 0)
				{
					bool visible = aFormatDescr[0] != '-';
					// Index du premier caractere des options de formatage
					int i = visible ? 0 : 1;
					
					if (i < len)
					{
						char fmtType = aFormatDescr[i];
						i++;
						System.Text.StringBuilder optionBuf = new System.Text.StringBuilder().Append(fmtType);
						System.Text.StringBuilder formatBuf = null;
						
						// Analyse des options de formatage:
						for (int j = i; j < len; j++)
						{
							char c = aFormatDescr[j];
							
							if (formatBuf != null)
							{
								// '>' after the ':' is allowed only for type K.
								if (c == '>' && fmtType != 'K')
								{
									err = "[" + '>' + "] format character is not supported by [" + fmtType + " ] format type.";
									break;
								}
								
								formatBuf.Append(c);
							}
							else if (formatBuf == null && c == ':')
								formatBuf = new System.Text.StringBuilder();
							else
								optionBuf.Append(c);
						}
						// Contruit et retourne l'objet CJFmtFormat
						if (err == null && formatBuf != null && formatBuf.Length != 0)
						{
							System.String optionStr = optionBuf.ToString();
							System.String formatStr = formatBuf.ToString();

							switch (fmtType)
							{
								
								//    *************************************
								//	  * Alpha N U M E R I C Formater *
								//	  ************************************
								case 'K': 
									ret = CJFmtFormatAlphaNum.newFormat(aCtx, visible, aFormatDescr, optionStr, formatStr, aInputFmt);
									break;
								
								
								//    *************************************
								// * Decimal F L O A T I N G Formater *
								//  ************************************
								case 'N': 
									// For type N the format string picks float when an 'F' is
									// followed by the end or by '['. For example, "10F" or "F[2]"
									// selects float, while "F2" selects decimal. Only the first
									// 'F' is looked at.
									int idx = formatStr.IndexOf('F');
									bool isFormatFloat = false;
									
									if (idx != - 1)
									{
										isFormatFloat = idx == formatStr.Length - 1;
										
										if (!isFormatFloat)
											isFormatFloat = formatStr[idx + 1] == '[';
									}
									
									if (isFormatFloat)
										ret = CJFmtFormatNumFloat.newFormat(aCtx, visible, aFormatDescr, optionStr, formatStr, aInputFmt);
									else
										ret = CJFmtFormatNumDecimal.newFormat(aCtx, visible, aFormatDescr, optionStr, formatStr, aInputFmt);
									break;
								
								
								//     *************************************
								//		 * D A T E   Formater *
								//		  ************************************
								case 'D': 
									ret = CJFmtFormatDate.newFormat(aCtx, visible, aFormatDescr, optionStr, formatStr, aInputFmt);
									break;
								
								//     *************************************
								//		 * L A B E L  Formater *
								//		  ************************************
								case 'L': 
									err = "Format type label  [" + fmtType + "] is not supported";
									break;
								
								default: 
									err = "Unknown format type [" + fmtType + "]";
									break;
								
							}
							
							// Si on n'a pas trouvé d'erreur mais que l'objet retourné est null
							// Alors au moins un des format a parser est "faux".
							if (ret == null && err == null)
								err = "Invalid format description";
						}
						else if (err == null)
							err = "No format characters found";
					}
					else
						err = "Description type is missing";
				}
				else
					err = "Empty format description";
			}
			else
				err = "Null format description";
			
			if (err != null)
				errorPostStatic(err, aFormatDescr);
			
			return ret;
		} // newFormat
		
		/// <summary>
		/// Returns the index of the last character it used. The caller steps one past it, so '{'
		/// can use up its whole attribute block.
		/// </summary>
		public virtual int parseOptions(char aChar, int aIdx, System.String aOptionStr)
		{
			int ret = aIdx;
			switch (aChar)
			{
				
				// Option: Pas de saisie X3
				case 'P': 
					pOptNoInput = true;
					break;
				
				// Option: Pas d'affichage si la donnee est vide
				case 'z': 
					pOptNoValueIfEmpty = true;
					break;
				
				// Option: Gestion des attributs (COLOR)
				case '{': 
					pAttributes = new CJFmtAttribute();
					// The attribute parser returns where its block ends, and parseOptionStr goes
					// on after that index.
					ret = pAttributes.parse(aIdx, pDescrStr, aOptionStr);
					pColor = true;
					break;
				
				default: 
					break;
				
			}
			return ret;
		}
		
		// Methode parcourant la cg_OptionStr et appelant "parseOptions"
		public virtual void  parseOptionStr(System.String aOptionStr)
		{
			// Every option character is passed once. Unknown characters are skipped, and there is
			// no separate error check.
			for (int i = 0; i < aOptionStr.Length; i = parseOptions(aOptionStr[i], i, aOptionStr), i++)
			{
			}
		}

		
		// Retourne la description du format
		public virtual System.String getDescr()
		{
			return pDescrStr;
		}
		
		public virtual System.Text.StringBuilder toStringBuffer()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Format[").Append(getDescr()).Append("] - Class[");
			sb.Append(getClassName()).Append("]\n");
			sb.Append("Characters[");
			sb.Append(pFmtCtrlList == null?"":pFmtCtrlList.ToString());
			sb.Append("]\n");
			sb.Append("IsVisible[").Append(pIsVisible).Append("]");
			sb.Append("-OptNoInput[").Append(pOptNoInput).Append("]");
			sb.Append("-OptNoDisplayIfNull[").Append(pOptNoValueIfEmpty).Append("]").Append("\n");
			
			return sb;
		}
		
		public  override System.String ToString()
		{
			return toStringBuffer().ToString();
		}
	} // CJFmtFormat
}
