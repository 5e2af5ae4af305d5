/*
 * Non-generic view of IntMapKeyIterator; callers check hasNext before each next, which yields an
 * int key.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds._IntMap
{
	[haxe.lang.GenericInterface(typeof(IntMapKeyIterator<object>))]
	public interface IntMapKeyIterator : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds__IntMap_IntMapKeyIterator_cast<T_c>();
		bool hasNext();
		
		int next();
	}
}
