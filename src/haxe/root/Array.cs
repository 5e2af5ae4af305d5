/*
 * Non-generic view of Array<object>, giving untyped element access through an int indexer
 * alongside join, reverse and spliceVoid.
 */
using System;

using haxe.lang;
using haxe.root;

namespace haxe.root
{
	[haxe.lang.GenericInterface(typeof(Array<object>))]
	public interface Array : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object Array_cast<T_c>();
		string join(string sep);
		void reverse();
		void spliceVoid(int pos, int len);
		string toString();
		object iterator();
		
		object this[int key]
		{ get; set; }
	
	}
}
