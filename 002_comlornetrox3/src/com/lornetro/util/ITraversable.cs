/*
 * Contract for objects that pass their children to an ITraverser and report a bool.
 */
namespace com.lornetro.util {
   public interface ITraversable {

      bool traverseChilds(ITraverser aTraverser);
      }
   }
