namespace com.lornetro.x3.formaterJ
{
	using System;
	/// <summary> Exception specifique levée par JFormater
	/// </summary>
	[Serializable]
	public class CJFmtException:System.Exception
	{
		/// <summary>
		/// Kept as a constant value; the .NET serializer does not read it.
		/// </summary>
		private const long serialVersionUID = - 7313320222963202722L;
		
		/// <summary> Default Constructor - Create a new exception.
		/// </summary>
		/// <param name="aMsg">the message to display with this Exception</param>
		public CJFmtException(System.String aMsg):base(aMsg)
		{
		}
	}
}
