/*
 * Non-generic view of IntMap, offering an int-keyed lookup that returns int and resize taking a
 * bucket count.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds
{
	[haxe.lang.GenericInterface(typeof(IntMap<object>))]
	public interface IntMap : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds_IntMap_cast<T_c>();
		object haxe_IMap_cast<K_c, V_c>();
		int lookup(int key);
		void resize(int newNBuckets);
	}
}
