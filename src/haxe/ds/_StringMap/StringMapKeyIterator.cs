/*
 * Non-generic view of StringMapKeyIterator; callers check hasNext before each next, which returns
 * a string key.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds._StringMap
{
	[haxe.lang.GenericInterface(typeof(StringMapKeyIterator<object>))]
	public interface StringMapKeyIterator : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds__StringMap_StringMapKeyIterator_cast<T_c>();
		bool hasNext();
		string next();
	}
}
