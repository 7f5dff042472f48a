/*
 * Provides three fixed position markers, START, INTERMEDIATE and END; the private constructor
 * allows no others, and ToString returns the label. It also holds traversal constants where true
 * means stop and false means continue.
 */
namespace com.lornetro.util

{
	
	public class When
	{
		
		
		internal string pLib;
		
		private When(string aLib)
		{
			pLib = aLib;
		}
		
		public override string ToString()
		{
			return pLib;
		}
		
		
		public static readonly When START = new When("START");
		
		public static readonly When END = new When("END");
		
		public static readonly When INTERMEDIATE = new When("INTERMEDIATE");
	}
    
	public struct ITraverser_Fields{
		
		public static readonly bool CONTINUE_TRAVERSING = false;
		
		public static readonly bool STOP_TRAVERSING = true;
		
		public static readonly string LIB_METHOD_DO_WHEN_TRAVERSE = "doWhenTraverse";
	}
}
