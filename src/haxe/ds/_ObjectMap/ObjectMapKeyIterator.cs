/*
 * Non-generic view of ObjectMapKeyIterator, exposing only hasNext; its cast method takes two type
 * parameters.
 */
using haxe.lang;
using haxe.root;

namespace haxe.ds._ObjectMap
{
	[haxe.lang.GenericInterface(typeof(ObjectMapKeyIterator<object, object>))]
	public interface ObjectMapKeyIterator : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object haxe_ds__ObjectMap_ObjectMapKeyIterator_cast<T_c, V_c>();
		bool hasNext();
	}
}
