/*
 * Non-generic view of ObjectMap<object, object>, exposing resize, an untyped keys result and both
 * cast methods.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds
{
	[haxe.lang.GenericInterface(typeof(ObjectMap<object, object>))]
	public interface ObjectMap : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds_ObjectMap_cast<K_c, V_c>();
		object haxe_IMap_cast<K_c, V_c>();
		void resize(int newNBuckets);
		object keys();
	}
}
