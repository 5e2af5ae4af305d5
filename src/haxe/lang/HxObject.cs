/*
 * Declares the dynamic field protocol inherited by every Haxe interface shown here. All members
 * but __hx_getFields address a field by name plus an int hash, and the _f variants carry the value
 * as double rather than object.
 */
namespace haxe.lang
{
	
	public enum EmptyObject
	{
		EMPTY
	}
	
	public interface IHxObject
	{
		bool __hx_deleteField(string field, int hash);
		object __hx_lookupField(string field, int hash, bool throwErrors, bool isCheck);
		double __hx_lookupField_f(string field, int hash, bool throwErrors);
		object __hx_lookupSetField(string field, int hash, object value);
		double __hx_lookupSetField_f(string field, int hash, double value);
		double __hx_setField_f(string field, int hash, double value, bool handleProperties);
		object __hx_setField(string field, int hash, object value, bool handleProperties);
		object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties);
		double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties);
		object __hx_invokeField(string field, int hash, haxe.root.Array dynargs);
		/// <summary>
		/// Fills the supplied array instead of returning a new one.
		/// </summary>
		void __hx_getFields(haxe.root.Array<object> baseArr);
	}
}
