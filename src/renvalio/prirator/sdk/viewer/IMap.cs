#region Using directives

using System;

#endregion

namespace renvalio.prirator.sdk.viewer
{
	/// <summary>
	/// Key-value map with typed accessors keyed by string names; listKeys returns the names as an
	/// AList.
	/// </summary>
	public interface IMap
   {
   
      /// <summary>
      /// Gets the type of the values in the list
      /// </summary>
      /// <returns>
      /// The generic type (class)
      /// </returns>
      String getGenericType();

      /// <summary>
      /// Gets a list of all the key names
      /// </summary>
      /// <returns>
      /// The list of key names
      /// </returns>
      AList<String> listKeys();

      /// <summary>
      /// Every getter takes a fallback value for when the key is absent. The "2" suffix marks this
      /// default-taking form.
      /// </summary>
      Object getObject2(String key, Object defaultValue);

      void setObject(String key, Object value);

      String getString2(String key, String defaultValue);

      void setString(String key, String value);

      int getInt2(String key, int defaultValue);
      
      void setInt(String key, int value);

      /// <summary>
      /// The "Float" accessors store and return double, not float.
      /// </summary>
      double getFloat2(String key, double defaultValue);

      void setFloat(String key, double value);

      bool getBoolean2(String key, bool defaultValue);

      void setBoolean(String key, bool value);

      void remove(String key);

      void clear();
   }
}
