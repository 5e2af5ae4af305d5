using System.Collections;
using System.Collections.Generic;

using haxe.lang;
using haxe.root;

namespace viewer_sdk
{
	/// <summary>
	/// An extended Hashtable/Dictionary, this provides a simple wrap of the haxe Map class because it is defined with a
	/// generic type, this is a non-generic type.
	/// </summary>
	[haxe.lang.GenericInterface(typeof(AMap<object>))]
	public interface AMap : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		/// <summary>
		/// Reinterprets this map with the given value type argument; keys are strings, as remove
		/// and listKeys show.
		/// </summary>
		object viewer_sdk_AMap_cast<T_c>();
		void remove(string key);
		void clear();
		
		/// <summary>
		/// SDKViewerHost iterates options through this key list.
		/// </summary>
		AList<string> listKeys();
		
		string toString();
	}
}
