/*
 * Non-generic view of ListNode<object>, declaring nothing beyond its cast method.
 */
using haxe.lang;
using haxe.root;

namespace haxe.root._List
{
	[haxe.lang.GenericInterface(typeof(ListNode<object>))]
	public interface ListNode : haxe.lang.IHxObject, haxe.lang.IGenericObject
	{
		object _List_ListNode_cast<T_c>();
	}
}
