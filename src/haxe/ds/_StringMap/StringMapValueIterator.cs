/*
 * Non-generic view of StringMapValueIterator, exposing only hasNext and its single-parameter cast
 * method.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds._StringMap
{
	[haxe.lang.GenericInterface(typeof(StringMapValueIterator<object>))]
	public interface StringMapValueIterator : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds__StringMap_StringMapValueIterator_cast<T_c>();
		bool hasNext();
	}
}
