namespace com.lornetro.x3.formaterJ
{
	using System;
	
	/// <summary>
	/// A date that displays as blanks and never reports an unformat error.
	/// </summary>
	internal class CJFmtDateEmpty:CJFmtDate
	{
		public CJFmtDateEmpty():base()
		{
		}
		
		/// <summary> Redefine checkUnformat pour ne pas generer d'exceptions.</summary>
		public  override void  checkUnformat()
		{
		}
		
		/// <summary> Redefine la methode ToString pour afficher des blancs.
		/// 
		/// Objectif: Eviter d'afficher des **/**/****
		/// 
		/// </summary>
		/// <returns> String
		/// </returns>
		public  override System.String ToString()
		{
			return "  /  /  ";
		}
	}
}
