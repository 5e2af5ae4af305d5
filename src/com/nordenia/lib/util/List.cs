/*
 * Declares an index-based list contract with Java-style lowercase method names, which can also be
 * enumerated through IEnumerable<T>.
 */
namespace com.nordenia.lib.util
{
	public interface List<T> : System.Collections.Generic.IEnumerable<T>
   {
      int size();
      T get(int index);
      void set(int index, T value);
      object[] toArray();
      void add(T element);
      void add(int index, T element);
      bool contains(T value);
      T remove(int index);
      void remove(T element);
      /// <summary>
      /// This overload returns a T[], unlike the object[] overload above.
      /// </summary>
      T[] toArray(object dummy);
      void clear();
      System.Collections.Generic.List<T> list();
   }
}
