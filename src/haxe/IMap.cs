/*
 * Non-generic view of IMap, linked through its GenericInterface attribute.
 */
using haxe.lang;
using haxe.root;

namespace haxe
{
	[haxe.lang.GenericInterface(typeof(IMap<object, object>))]
	public interface IMap : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_IMap_cast<K_c, V_c>();
	}
}
