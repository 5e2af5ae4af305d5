using System;
using System.Collections;
using System.Collections.Generic;

using haxe.lang;
using haxe.root;

namespace viewer_sdk
{
	/// <summary>
	/// An extended ArrayList, this is a simple wrapping of Array&lt;Dynamic&gt; because I could not find a good C#/.NET list
	/// to use, since I didn't get to use the Reflection API to create an instance of a List&lt;T&gt;.
	/// </summary>
	[haxe.lang.GenericInterface(typeof(AList<object>))]
	public interface AList : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		/// <summary>
		/// Reinterprets this list with the given element type argument; the typed lists in
		/// SDKViewer3DM are filled by casting each element instead.
		/// </summary>
		object viewer_sdk_AList_cast<T_c>();
		
		void addObject(object element);
		/// <summary>
		/// Takes the non-generic AList, so lists of any element type can be passed in.
		/// </summary>
		void addObjectList(AList list);
		void clear();
		int size();
		string toString();
	}
}
