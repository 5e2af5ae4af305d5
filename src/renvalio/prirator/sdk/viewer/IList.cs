#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace renvalio.prirator.sdk.viewer
{
	/// <summary>
	/// Non-generic list contract where items pass as object. getGenericType reports the item class
	/// name so the other side can cast.
	/// </summary>
	public interface IList
   {
   
      /// <summary>
      /// Gets the type of the objects in the list
      /// </summary>
      /// <returns>
      /// The class name of the items in this list
      /// </returns>
      String getGenericType();

      /// <summary>
      /// Gets the number of objects in the list
      /// </summary>
      /// <returns>
      /// The number of objects in this list
      /// </returns>
      int size();

      /// <summary>
      /// Gets an item from the list
      /// </summary>
      /// <param name="index">
      /// The index of the item (0..size-1)
      /// </param>
      /// <returns>
      /// The object
      /// </returns>
      object getObject(int index);

      /// <summary>
      /// Add an element to the end of the list
      /// </summary>
      /// <param name="element">
      /// The element to add
      /// </param>
      void addObject(object element);

      /// <summary>
      /// Removes all elements from the list
      /// </summary>
      void clear();
   }
}
