/*
 * Non-generic view of StringMap, with string-keyed lookup and a remove that reports its outcome as
 * a bool.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds
{
	[haxe.lang.GenericInterface(typeof(StringMap<object>))]
	public interface StringMap : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds_StringMap_cast<T_c>();
		object haxe_IMap_cast<K_c, V_c>();
		int lookup(string key);
		void resize(int newNBuckets);
		
		bool remove(string key);
	}
}
