/*
 * Non-generic view of ArrayIterator<object>, exposing only hasNext and its cast method.
 */
using haxe.lang;
using haxe.root;

namespace haxe.root._Array
{
	[haxe.lang.GenericInterface(typeof(ArrayIterator<object>))]
	public interface ArrayIterator : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object _Array_ArrayIterator_cast<T_c>();
		bool hasNext();
	}
}
