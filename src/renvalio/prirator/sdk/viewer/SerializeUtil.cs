/*
 * Converts viewer value types, lists, maps, booleans, integers, doubles and strings to and from a
 * compact text form. Serializing runs in two stages. First serializeObject turns an object into a
 * tree of AMaps, each tagged with its type under the "_c" key. Then mapToString writes that tree
 * as braces holding "key:value" pairs joined by ';', and each scalar value carries a one-letter
 * prefix (n, bT or bF, i, f, s). Deserializing reverses this: stringToMap parses the text back
 * into untyped AMaps, and deserializeObject reads each "_c" tag to pick the matching typed
 * deserializer. A bare scalar skips the map stage and is written as its prefixed form alone.
 */
using com.nordenia.lib.lang;
using com.nordenia.lib.util;
using com.nordenia.tool;
namespace renvalio.prirator.sdk.viewer {
    public class SerializeUtil {
        /// <summary>
        /// Scalars are written directly with their prefix and no braces. For example null gives
        /// "n", true gives "bT", 5 gives "i5", and the string "a;b" gives "sa~59~b". Every other
        /// value goes through serializeObject, which throws for types it does not know.
        /// </summary>
        public static string serialize(object instance) {
            if (instance == null) return "n";
            if (instance is Boolean) {Boolean value = (Boolean) instance; if (value.booleanValue()) return "bT"; else return "bF";}
            if (instance is Integer) return "i" + Strings.toString(instance);
            if (instance is Double) return "f" + Strings.toString(instance);
            if (instance is string) return "s" + encodeString(Strings.toString(instance));
 // Every non-scalar branch of serializeObject returns an AMap, including lists and maps, which
 // become tagged AMaps too, so this cast holds.
 IMap map = (IMap) serializeObject(instance);
 StringBuilder text = new StringBuilder();
 mapToString(map, text);
 return text.ToString();
        }
        /// <summary>
        /// Null text throws, while an empty string and "n" both give null. Only the first character
        /// is tested, so any text starting with "b" other than exactly "bT" reads as false. Text
        /// with none of the scalar prefixes must start with '{'.
        /// </summary>
        public static object deserialize(string text) {
            if (text == null) throw new RuntimeException("Cannot deserialize a null text");
 if (Strings.getLength(text) == 0) return null;
            if (Strings.equals(text, "n")) return null;
            if (Strings.startsWith(text, "b")) {if (Strings.equals(text, "bT")) return Boolean.TRUE; else return Boolean.FALSE;}
            if (Strings.startsWith(text, "i")) return new Integer(Integer.parseInt(Strings.substringFrom(text, 1)));
            if (Strings.startsWith(text, "f")) return new Double(Double.parseDouble(Strings.substringFrom(text, 1)));
            if (Strings.startsWith(text, "s")) return decodeString(Strings.substringFrom(text, 1));
            // stringToMap already decodes scalars inside the map, so deserializeObject only has to
            // rebuild the tagged objects.
            AMap<object> state0 = stringToMap(text, 0);
 return deserializeObject(state0);
        }
        /// <summary>
        /// All six extents and both flags are always written, so they read back exactly even when
        /// zero. Only crs is left out when null, and it reads back as null.
        /// </summary>
        private static AMap<object> serializeBounds(Bounds instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, Bounds.TYPE);
            if (instance.crs != null) state0.setString("c", instance.crs);
            state0.setFloat("x0", instance.minX);
            state0.setFloat("y0", instance.minY);
            state0.setFloat("z0", instance.minZ);
            state0.setFloat("x1", instance.maxX);
            state0.setFloat("y1", instance.maxY);
            state0.setFloat("z1", instance.maxZ);
            state0.setBoolean("3", instance.is3D);
            state0.setBoolean("v", instance.valid);
 return state0;
        }
        /// <summary>
        /// Alpha is written only when it differs from 255, and deserializeColor defaults a missing
        /// "a" to 255. An opaque color therefore needs only "r", "g" and "b", while alpha 128 adds
        /// "a:i128".
        /// </summary>
        private static AMap<object> serializeColor(Color instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, Color.TYPE);
            state0.setInt("r", instance.red);
            state0.setInt("g", instance.green);
            state0.setInt("b", instance.blue);
            if (instance.alpha != 255) state0.setInt("a", instance.alpha);
 return state0;
        }
        /// <summary>
        /// Zero x and y are left out because deserializeCoordinate defaults both to 0. The "3" flag
        /// is written only for 3D coordinates, and z only when it is also nonzero.
        /// deserializeCoordinate reads z only when "3" is true.
        /// </summary>
        private static AMap<object> serializeCoordinate(Coordinate instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, Coordinate.TYPE);
            if (instance.crs != null) state0.setString("c", instance.crs);
            if (instance.x != 0) state0.setFloat("x", instance.x);
            if (instance.y != 0) state0.setFloat("y", instance.y);
            if (instance.is3D) {
                if (instance.z != 0) state0.setFloat("z", instance.z);
                state0.setBoolean("3", true);
            }
 return state0;
        }
        /// <summary>
        /// Points are stored under their index strings "0", "1" and so on, with the count under
        /// "c". The crs therefore goes under "r". A part with three points has keys "c", "0", "1",
        /// "2", plus "r" if a crs is set.
        /// </summary>
        private static AMap<object> serializeCoordinatePart(CoordinatePart instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, CoordinatePart.TYPE);
            state0.setInt("c", instance.points.size());
            for (int i = 0; i < instance.points.size(); i++) state0.setObject(Strings.toString(i), serializeCoordinate(instance.points.get(i)));
            if (instance.crs != null) state0.setString("r", instance.crs);
 return state0;
        }
        /// <summary>
        /// Uses the same layout as a part, one level up: the count is under "c", each part is a
        /// nested tagged map under its index, and the crs is under "r".
        /// </summary>
        private static AMap<object> serializeCoordinatePath(CoordinatePath instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, CoordinatePath.TYPE);
            state0.setInt("c", instance.parts.size());
            for (int i = 0; i < instance.parts.size(); i++) state0.setObject(Strings.toString(i), serializeCoordinatePart(instance.parts.get(i)));
            if (instance.crs != null) state0.setString("r", instance.crs);
 return state0;
        }
        /// <summary>
        /// Null code or message is left out and reads back as null.
        /// </summary>
        private static AMap<object> serializeError(Error instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, Error.TYPE);
            if (instance.code != null) state0.setString("c", instance.code);
            if (instance.errorMessage != null) state0.setString("m", instance.errorMessage);
 return state0;
        }
        /// <summary>
        /// Null start or stop is left out; deserializeTimeSpan reads a missing key as null.
        /// </summary>
        private static AMap<object> serializeTimeSpan(TimeSpan instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, TimeSpan.TYPE);
            if (instance.start != null) state0.setString("a", instance.start);
            if (instance.stop != null) state0.setString("b", instance.stop);
 return state0;
        }
        /// <summary>
        /// "_t" keeps the list's generic type so deserializeList can create the same kind of list.
        /// "_s" holds the element count. Each element goes through serializeObject under its index,
        /// so elements may be scalars, null (written "n") or nested objects. A two-string list
        /// yields "_c", "_t", "_s:i2", "0" and "1".
        /// </summary>
        private static AMap<object> serializeList(IList list) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.set(CLASS_NAME, Collections.TYPE_LIST);
            state0.setString("_t", list.getGenericType());
            state0.setInt("_s", list.size());
            for (int i = 0; i < list.size(); i++) state0.set(Strings.toString(i), serializeObject(list.getObject(i)));
 return state0;
        }
        /// <summary>
        /// Each entry is stored under its own key beside the "_c" and "_t" tags, and its value is
        /// serialized recursively. mapToString later rejects any key that contains ':'.
        /// </summary>
        private static AMap<object> serializeMap(IMap map) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.set(CLASS_NAME, Collections.TYPE_MAP);
            state0.set("_t", map.getGenericType());
            AList<string> keys = map.listKeys();
            for (int i = 0; i < keys.size(); i++) state0.set(keys.get(i), serializeObject(map.getObject2(keys.get(i), null)));
 return state0;
        }
        /// <summary>
        /// Every field is optional. Null references and zero floats are left out, and
        /// deserializeMapObject restores them as null and 0. Geometries and colors become nested
        /// tagged maps under short keys.
        /// </summary>
        private static AMap<object> serializeMapObject(MapObject instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, MapObject.TYPE);
            if (instance.spatialPoint != null) state0.setObject("sp", serializeCoordinate(instance.spatialPoint));
            if (instance.spatialLine != null) state0.setObject("sl", serializeCoordinatePath(instance.spatialLine));
            if (instance.spatialArea != null) state0.setObject("sa", serializeCoordinatePath(instance.spatialArea));
            if (instance.resourceId != null) state0.setString("ri", instance.resourceId);
            if (instance.objectType != null) state0.setString("ot", instance.objectType);
            if (instance.objectId != null) state0.setString("oi", instance.objectId);
            if (instance.label != null) state0.setString("l", instance.label);
            if (instance.labelPosition != null) state0.setObject("lp", serializeCoordinate(instance.labelPosition));
            if (instance.labelFontSize != 0) state0.setFloat("lfs", instance.labelFontSize);
            if (instance.labelFontName != null) state0.setString("lfn", instance.labelFontName);
            if (instance.labelColor != null) state0.setObject("lc", serializeColor(instance.labelColor));
            if (instance.color != null) state0.setObject("c", serializeColor(instance.color));
            if (instance.fillColor != null) state0.setObject("fc", serializeColor(instance.fillColor));
            if (instance.lineWidth != 0) state0.setFloat("lw", instance.lineWidth);
            if (instance.symbolName != null) state0.setString("yn", instance.symbolName);
            if (instance.symbolPath != null) state0.setObject("yp", serializeCoordinatePath(instance.symbolPath));
            if (instance.symbolSize != 0) state0.setFloat("ys", instance.symbolSize);
 return state0;
        }
        /// <summary>
        /// Each of the four strings is written only when non-null.
        /// </summary>
        private static AMap<object> serializeMeasureProperty(MeasureProperty instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, MeasureProperty.TYPE);
            if (instance.name != null) state0.setString("n", instance.name);
            if (instance.label != null) state0.setString("l", instance.label);
            if (instance.value != null) state0.setString("v", instance.value);
            if (instance.unit != null) state0.setString("u", instance.unit);
 return state0;
        }
        /// <summary>
        /// isComplete is written only when true, since a missing "i" reads back as false. Both
        /// lists go through serializeList, so each MeasureProperty or MapObject element is
        /// serialized by serializeObject with its own tag.
        /// </summary>
        private static AMap<object> serializeMeasureState(MeasureState instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, MeasureState.TYPE);
            if (instance.isComplete) state0.setBoolean("i", true);
            if (instance.spatialPoint != null) state0.setObject("c", serializeCoordinate(instance.spatialPoint));
            if (instance.spatialLine != null) state0.setObject("l", serializeCoordinatePath(instance.spatialLine));
            if (instance.spatialArea != null) state0.setObject("a", serializeCoordinatePath(instance.spatialArea));
            if (instance.mode != null) state0.setString("m", instance.mode);
            if (instance.properties != null) state0.setObject("r", serializeList(instance.properties));
            if (instance.mapObjects != null) state0.setObject("o", serializeList(instance.mapObjects));
 return state0;
        }
        /// <summary>
        /// The message goes under "d", and a null field is left out.
        /// </summary>
        private static AMap<object> serializeNotification(Notification instance) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            state0.setString(CLASS_NAME, Notification.TYPE);
            if (instance.type != null) state0.setString("t", instance.type);
            if (instance.code != null) state0.setString("c", instance.code);
            if (instance.message != null) state0.setString("d", instance.message);
 return state0;
        }
        /// <summary>
        /// Scalars have already been decoded by stringToMap, so they pass through unchanged. Any
        /// other value must be a map. A map without a "_c" tag yields null instead of an error,
        /// while a tag that matches no known type throws.
        /// </summary>
        private static object deserializeObject(object value) {
            if (value == null) return null;
            if (value is Boolean) return value;
            if (value is Integer) return value;
            if (value is Double) return value;
            if (value is string) return value;
            IMap state0 = (IMap) value;
            string type = state0.getString2(CLASS_NAME, null);
            if (type == null) return null;
            if (Strings.equals(type, Collections.TYPE_LIST)) return deserializeList(state0);
            if (Strings.equals(type, Collections.TYPE_MAP)) return deserializeMap(state0);
            if (Strings.equals(type, Bounds.TYPE)) return deserializeBounds(state0);
            if (Strings.equals(type, Color.TYPE)) return deserializeColor(state0);
            if (Strings.equals(type, Coordinate.TYPE)) return deserializeCoordinate(state0);
            if (Strings.equals(type, CoordinatePart.TYPE)) return deserializeCoordinatePart(state0);
            if (Strings.equals(type, CoordinatePath.TYPE)) return deserializeCoordinatePath(state0);
            if (Strings.equals(type, Error.TYPE)) return deserializeError(state0);
            if (Strings.equals(type, MapObject.TYPE)) return deserializeMapObject(state0);
            if (Strings.equals(type, MeasureProperty.TYPE)) return deserializeMeasureProperty(state0);
            if (Strings.equals(type, MeasureState.TYPE)) return deserializeMeasureState(state0);
            if (Strings.equals(type, TimeSpan.TYPE)) return deserializeTimeSpan(state0);
            if (Strings.equals(type, Notification.TYPE)) return deserializeNotification(state0);
 throw new RuntimeException("Cannot deserialize object class: '" + type + "'");
        }
        /// <summary>
        /// Scalars are returned as they are, so that mapToString writes them with their prefixes.
        /// IList and IMap are tested before the viewer types. Anything unmatched throws, and the
        /// message shows the instance's ToString.
        /// </summary>
        private static object serializeObject(object instance) {
            if (instance == null) return null;
            if (instance is Boolean) return instance;
            if (instance is Integer) return instance;
            if (instance is Double) return instance;
            if (instance is string) return instance;
            if (instance is IList) return serializeList((IList) instance);
            if (instance is IMap) return serializeMap((IMap) instance);
            if (instance is Bounds) return serializeBounds((Bounds) instance);
            if (instance is Color) return serializeColor((Color) instance);
            if (instance is Coordinate) return serializeCoordinate((Coordinate) instance);
            if (instance is CoordinatePart) return serializeCoordinatePart((CoordinatePart) instance);
            if (instance is CoordinatePath) return serializeCoordinatePath((CoordinatePath) instance);
            if (instance is Error) return serializeError((Error) instance);
            if (instance is MapObject) return serializeMapObject((MapObject) instance);
            if (instance is MeasureProperty) return serializeMeasureProperty((MeasureProperty) instance);
            if (instance is MeasureState) return serializeMeasureState((MeasureState) instance);
            if (instance is TimeSpan) return serializeTimeSpan((TimeSpan) instance);
            if (instance is Notification) return serializeNotification((Notification) instance);
 throw new RuntimeException("Cannot serialize object: " + instance.ToString());
        }
        /// <summary>
        /// Flags control characters below 32, every code above 127, and the four characters the
        /// format reserves: '~' (126, the escape delimiter), '{' (123), '}' (125) and ';' (59). ':'
        /// is not flagged, because stringToMap splits a key at the first ':', so colons inside
        /// values do no harm.
        /// </summary>
        private static bool isSpecialChar(int c) {
            if (c < 32) return true;
            if (c > 127) return true;
            if (c == 126) return true;
            if (c == 123) return true;
            if (c == 125) return true;
            if (c == 59) return true;
 return false;
        }
        /// <summary>
        /// A first pass returns the text unchanged when nothing needs escaping. Otherwise each
        /// flagged character becomes '~', its decimal code and '~'. For example "a;b" becomes
        /// "a~59~b" and "é" (233) becomes "~233~". Since '~' is itself flagged, a literal '~'
        /// becomes "~126~", so every '~' in the output is a delimiter.
        /// </summary>
        private static string encodeString(string text) {
            bool ok = true;
            for (int i = 0; i < Strings.getLength(text); i++) {
                int c = Strings.charCodeAt(text, i);
                if (isSpecialChar(c)) ok = false;
            }
            if (ok) return text;
 StringBuilder buf = new StringBuilder();
            for (int i = 0; i < Strings.getLength(text); i++) {
                int c = Strings.charCodeAt(text, i);
                if (isSpecialChar(c)) {
                    buf.append("~" + c.ToString() + "~");
                } else {
                    buf.append(Strings.charCodeToString(c));
                }
            }
 return buf.ToString();
        }
        /// <summary>
        /// Text with no '~' is returned as it is. Otherwise each "~code~" group is turned back into
        /// one character. Tracing "a~59~b": 'a' is copied; at pos 1 the closing '~' is found at 4;
        /// "59" becomes ';'; pos moves to 4 and then to 5; 'b' is copied.
        /// </summary>
        private static string decodeString(string text) {
            bool ok = true;
            for (int i = 0; i < Strings.getLength(text); i++) {
                int c = Strings.charCodeAt(text, i);
                if (c == 126) ok = false;
            }
            if (ok) return text;
 StringBuilder buf = new StringBuilder();
 int pos = 0;
            while (pos < Strings.getLength(text)) {
                int c = Strings.charCodeAt(text, pos);
                if (c == 126) {
                    int end = Strings.indexOfFrom(text, "~", pos + 1);
                    int code = Integer.parseInt(Strings.substring(text, pos + 1, end));
                    buf.append(Strings.charCodeToString(code));
                    // pos is left on the closing '~', and the pos++ below steps past it.
                    pos = end;
                } else {
                    buf.append(Strings.charCodeToString(c));
                }
                pos++;
            }
 return buf.ToString();
        }
        /// <summary>
        /// Writes '{' (123), then the pairs joined by ';' with no trailing separator, then '}'
        /// (125). Values are either prefixed scalars or nested IMaps written recursively. Any other
        /// value, such as a list that never went through serializeObject, throws.
        /// </summary>
        private static void mapToString(IMap map, StringBuilder text) {
            text.append(Strings.charCodeToString(123));
            AList<string> keys = map.listKeys();
            for (int i = 0; i < keys.size(); i++) {
                if (i > 0) text.append(";");
                string name = keys.get(i);
                // stringToMap takes everything up to the first ':' as the key, so a key containing
                // ':' could not be parsed back.
                if (Strings.indexOf(name, ":") >= 0) throw new RuntimeException("Property key name '" + name + "' cannot include the ':' character");
                object value = map.getObject2(name, null);
                text.append(name);
                text.append(":");
                bool isMap = false;
                if (value is IMap) isMap = true;
                // Null is handled before the type checks and written as "n".
                if (value == null) {
                    text.append("n");
                    continue;
                }
                if (value is Boolean) {
                    Boolean value2 = (Boolean) value;
                    if (value2.booleanValue()) text.append("bT"); else text.append("bF");
                    continue;
                }
                if (value is Integer) {
                    text.append("i" + Strings.toString(value));
                    continue;
                }
                if (value is Double) {
                    text.append("f" + Strings.toString(value));
                    continue;
                }
                if (value is string) {
                    text.append("s" + encodeString(Strings.toString(value)));
                    continue;
                }
                if (isMap) {
                    IMap child = (IMap) value;
                    mapToString(child, text);
                    continue;
                }
 throw new RuntimeException("Cannot encode to string: value [" + Strings.toString(value) + "] of key '" + name + "'");
            }
            text.append(Strings.charCodeToString(125));
        }
        /// <summary>
        /// Parses the map that starts at textPos. A value runs until a ';' or '}' at nesting depth
        /// zero, which is tracked by depth. Escaped strings contain no braces or ';', so these
        /// characters are always structural.
        /// </summary>
        private static AMap<object> stringToMap(string text, int textPos) {
            AMap<object> state0 = new AMap<object>(Collections.TYPE_OBJECT);
            // Every map, including every nested one, must start with '{'.
            if (Strings.charCodeAt(text, textPos) != 123) throw new RuntimeException("Expected '{' at position " + textPos.ToString() + " of text '" + text + "'");
            textPos++;
            while (true) {
                // A '}' here ends the map. It covers "{}", which gives an empty map, and the
                // position right after the last pair.
                if (Strings.charCodeAt(text, textPos) == 125) break;
                int valueName0 = textPos;
                // The key runs from the current position up to the next ':'.
                textPos = Strings.indexOfFrom(text, ":", valueName0);
                string valueName = Strings.substring(text, valueName0, textPos);
                textPos++;
                int childPos = textPos;
                // The value ends at the first ';' or '}' at depth zero. Braces of a nested value
                // raise and lower depth, so the ';' characters inside it do not end the value
                // early. For "{x:i1;c:{r:i2}}", the value of x ends at the ';' after "i1", and the
                // value of c ends at the final '}' after depth drops back to zero.
                int depth = 0;
                while (true) {
                    int c = Strings.charCodeAt(text, textPos);
                    if (c == 59 && depth == 0) {break;}
                    if (c == 125 && depth == 0) {break;}
                    if (c == 123) depth++;
                    if (c == 125) depth--;
                    textPos++;
                }
                string childText = Strings.substring(text, childPos, textPos);
                // Skips the ';' separator so the next key starts at textPos. A closing '}' is left
                // in place for the check at the top of the loop.
                if (Strings.charCodeAt(text, textPos) == 59) textPos++;
                // The value's first character picks how it is decoded. Anything that is not n, b,
                // i, f or s is parsed as a nested map from childPos. The outer scan has already
                // moved past that map's closing brace, so the position the recursive call reaches
                // is not needed here.
                if (Strings.equals(childText, "n")) state0.setObject(valueName, null);
                else if (Strings.startsWith(childText, "b")) {
                    bool value = Strings.equals(childText, "bT");
                    if (value) state0.setObject(valueName, Boolean.TRUE);
                    else state0.setObject(valueName, Boolean.FALSE);
                    continue;
                } else if (Strings.startsWith(childText, "i")) state0.setObject(valueName, Integer.parseInt(Strings.substringFrom(childText, 1)));
                else if (Strings.startsWith(childText, "f")) state0.setObject(valueName, Double.parseDouble(Strings.substringFrom(childText, 1)));
                else if (Strings.startsWith(childText, "s")) state0.setObject(valueName, decodeString(Strings.substringFrom(childText, 1)));
                else state0.setObject(valueName, stringToMap(text, childPos));
            }
            if (Strings.charCodeAt(text, textPos) != 125) throw new RuntimeException("Expected '}' at position " + textPos.ToString() + " of text '" + text + "'");
            textPos++;
 return state0;
        }
        /// <summary>
        /// Every field is overwritten from the map. Missing keys give null for crs, 0 for the
        /// extents and false for the flags.
        /// </summary>
        private static Bounds deserializeBounds(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            Bounds instance = new Bounds(null);
            instance.crs = map.getString2("c", null);
            instance.minX = map.getFloat2("x0", 0);
            instance.minY = map.getFloat2("y0", 0);
            instance.minZ = map.getFloat2("z0", 0);
            instance.maxX = map.getFloat2("x1", 0);
            instance.maxY = map.getFloat2("y1", 0);
            instance.maxZ = map.getFloat2("z1", 0);
            instance.is3D = map.getBoolean2("3", false);
            instance.valid = map.getBoolean2("v", false);
 return instance;
        }
        /// <summary>
        /// A missing "a" defaults to 255, which matches serializeColor leaving out opaque alpha.
        /// </summary>
        private static Color deserializeColor(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            Color instance = new Color(0, 0, 0, 0);
            instance.red = map.getInt2("r", 0);
            instance.green = map.getInt2("g", 0);
            instance.blue = map.getInt2("b", 0);
            instance.alpha = map.getInt2("a", 255);
 return instance;
        }
        /// <summary>
        /// z is read only when "3" is true, matching serializeCoordinate.
        /// </summary>
        private static Coordinate deserializeCoordinate(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            Coordinate instance = new Coordinate(null, 0, 0, 0, false);
            instance.crs = map.getString2("c", null);
            instance.x = map.getFloat2("x", 0);
            instance.y = map.getFloat2("y", 0);
            instance.is3D = map.getBoolean2("3", false);
            if (instance.is3D) {
                instance.z = map.getFloat2("z", 0);
            }
 return instance;
        }
        /// <summary>
        /// Reads the count from "c" and then indices "0" to count minus 1. An index missing from
        /// the map adds null, because deserializeCoordinate returns null for a null argument.
        /// </summary>
        private static CoordinatePart deserializeCoordinatePart(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            CoordinatePart instance = new CoordinatePart();
            int c = map.getInt2("c", 0);
            for (int i = 0; i < c; i++) instance.points.add(deserializeCoordinate((IMap) map.getObject2(Strings.toString(i), null)));
            instance.crs = map.getString2("r", null);
 return instance;
        }
        /// <summary>
        /// Mirrors deserializeCoordinatePart one level up, with the count in "c" and each part
        /// under its index.
        /// </summary>
        private static CoordinatePath deserializeCoordinatePath(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            CoordinatePath instance = new CoordinatePath();
            int c = map.getInt2("c", 0);
            for (int i = 0; i < c; i++) instance.parts.add(deserializeCoordinatePart((IMap) map.getObject2(Strings.toString(i), null)));
            instance.crs = map.getString2("r", null);
 return instance;
        }
        private static Error deserializeError(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            Error instance = new Error(null, null);
            instance.code = map.getString2("c", null);
            instance.errorMessage = map.getString2("m", null);
 return instance;
        }
        private static TimeSpan deserializeTimeSpan(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            TimeSpan instance = new TimeSpan(null, null);
            instance.start = map.getString2("a", null);
            instance.stop = map.getString2("b", null);
 return instance;
        }
        /// <summary>
        /// Collections.createList rebuilds the list from the "_t" generic type. A missing "_s"
        /// gives an empty list. Each element goes through deserializeObject, so scalars and nested
        /// tagged objects are both restored.
        /// </summary>
        private static IList deserializeList(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            string genericType = map.getString2("_t", null);
            IList list = Collections.createList(genericType);
            int c = map.getInt2("_s", 0);
            for (int i = 0; i < c; i++) list.addObject(deserializeObject(map.getObject2(Strings.toString(i), null)));
 return list;
        }
        /// <summary>
        /// Collections.createMap rebuilds the map from the "_t" generic type.
        /// </summary>
        private static IMap deserializeMap(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            string genericType = map.getString2("_t", null);
            IMap map2 = Collections.createMap(genericType);
            AList<string> keys = map.listKeys();
            // The reserved keys "_c" and "_t" are the map's own tags, not its entries.
            for (int i = 0; i < keys.size(); i++) if (!Strings.equals(keys.get(i), CLASS_NAME) && !Strings.equals(keys.get(i), "_t")) map2.setObject(keys.get(i), deserializeObject(map.getObject2(keys.get(i), null)));
 return map2;
        }
        /// <summary>
        /// Each nested map is passed straight to its typed deserializer by key, not through
        /// deserializeObject, so its "_c" tag is not checked here. Missing keys give null
        /// references and 0 floats, matching what serializeMapObject leaves out.
        /// </summary>
        private static MapObject deserializeMapObject(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            MapObject instance = new MapObject();
            instance.spatialPoint = deserializeCoordinate((IMap) map.getObject2("sp", null));
            instance.spatialLine = deserializeCoordinatePath((IMap) map.getObject2("sl", null));
            instance.spatialArea = deserializeCoordinatePath((IMap) map.getObject2("sa", null));
            instance.resourceId = map.getString2("ri", null);
            instance.objectType = map.getString2("ot", null);
            instance.objectId = map.getString2("oi", null);
            instance.label = map.getString2("l", null);
            instance.labelPosition = deserializeCoordinate((IMap) map.getObject2("lp", null));
            instance.labelFontSize = map.getFloat2("lfs", 0);
            instance.labelFontName = map.getString2("lfn", null);
            instance.labelColor = deserializeColor((IMap) map.getObject2("lc", null));
            instance.color = deserializeColor((IMap) map.getObject2("c", null));
            instance.fillColor = deserializeColor((IMap) map.getObject2("fc", null));
            instance.lineWidth = map.getFloat2("lw", 0);
            instance.symbolName = map.getString2("yn", null);
            instance.symbolPath = deserializeCoordinatePath((IMap) map.getObject2("yp", null));
            instance.symbolSize = map.getFloat2("ys", 0);
 return instance;
        }
        private static MeasureProperty deserializeMeasureProperty(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            MeasureProperty instance = new MeasureProperty(null, null, null, null);
            instance.name = map.getString2("n", null);
            instance.label = map.getString2("l", null);
            instance.value = map.getString2("v", null);
            instance.unit = map.getString2("u", null);
 return instance;
        }
        /// <summary>
        /// A missing "i" means isComplete is false, since serializeMeasureState writes it only when
        /// true.
        /// </summary>
        private static MeasureState deserializeMeasureState(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            MeasureState instance = new MeasureState();
            instance.isComplete = map.getBoolean2("i", false);
            instance.spatialPoint = deserializeCoordinate((IMap) map.getObject2("c", null));
            instance.spatialLine = deserializeCoordinatePath((IMap) map.getObject2("l", null));
            instance.spatialArea = deserializeCoordinatePath((IMap) map.getObject2("a", null));
            instance.mode = map.getString2("m", null);
            // deserializeList returns an untyped IList, and the cast makes it the typed list. A
            // missing "r" leaves null.
            instance.properties = (AList<MeasureProperty>) deserializeList((IMap) map.getObject2("r", null));
            instance.mapObjects = (AList<MapObject>) deserializeList((IMap) map.getObject2("o", null));
 return instance;
        }
        /// <summary>
        /// Reads the message from "d", the same key serializeNotification writes.
        /// </summary>
        private static Notification deserializeNotification(object state0) {
            if (state0 == null) return null;
            IMap map = (IMap) state0;
            Notification instance = new Notification(null, null, null);
            instance.type = map.getString2("t", null);
            instance.code = map.getString2("c", null);
            instance.message = map.getString2("d", null);
 return instance;
        }
        /// <summary>
        /// The key that holds the type tag in every serialized object map. deserializeObject
        /// dispatches on it, and deserializeMap skips it.
        /// </summary>
        private static string CLASS_NAME = "_c";
    }
}
