/*
 * Non-generic view of List<object>, declaring nothing beyond its cast method.
 */
using System.Collections.Generic;

using haxe.lang;
using haxe.root;

namespace haxe.root
{
	[haxe.lang.GenericInterface(typeof(List<object>))]
	public interface List : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object List_cast<T_c>();
	}
}
