/*
 * Round-trip tests for SerializeUtil's text format. Scalars carry a one-letter prefix. Objects are
 * written as braces holding semicolon-separated key:value pairs with a _c class tag. Each test
 * either checks the exact text or reads the text back and checks the copy's fields, and the last
 * test lists inputs that both directions refuse with RuntimeException.
 */
using System.Linq;
using com.nordenia.lib.lang;
using renvalio.prirator.sdk.viewer;
using Xunit;

namespace RenvaLio.PriraTor.SDK.Tests
{
    public class SerializeUtilTests
    {
        /// <summary>
        /// Builds a 3D coordinate in CRS 4326, so every point from this helper carries both a CRS
        /// and a z value.
        /// </summary>
        private static Coordinate Point(double x, double y, double z)
        {
            return Coordinate.fromXYZ("4326", x, y, z);
        }

        /// <summary>
        /// Builds a two-part path in CRS 28992 that mixes point kinds: a line of two 3D points in
        /// 4326 and a single 2D point with a null CRS. Its y values span -5 to 8.
        /// </summary>
        private static CoordinatePath Path()
        {
            CoordinatePath path = new CoordinatePath();
            path.crs = "28992";
            path.parts.add(CoordinatePart.createLine(Point(1, 2, 3), Point(4.5, -5, 6)));
            CoordinatePart part = new CoordinatePart();
            part.points.add(Coordinate.fromXY(null, 7, 8));
            path.parts.add(part);
            return path;
        }

        [Fact]
        public void Scalars_are_written_with_their_prefix_and_read_back()
        {
            // null, booleans, integers, doubles and strings each get their own prefix letter (n,
            // b, i, f, s), followed by the value's text.
            Assert.Equal("n", SerializeUtil.serialize(null));
            Assert.Equal("bT", SerializeUtil.serialize(Boolean.TRUE));
            Assert.Equal("bF", SerializeUtil.serialize(Boolean.FALSE));
            Assert.Equal("i-42", SerializeUtil.serialize(new Integer(-42)));
            Assert.Equal("f0.1", SerializeUtil.serialize(new Double(0.1)));
            Assert.Equal("shello", SerializeUtil.serialize("hello"));

            Assert.Null(SerializeUtil.deserialize("n"));
            // An empty text also reads back as null.
            Assert.Null(SerializeUtil.deserialize(""));
            // Assert.Same shows that booleans come back as the shared TRUE and FALSE instances.
            Assert.Same(Boolean.TRUE, SerializeUtil.deserialize("bT"));
            Assert.Same(Boolean.FALSE, SerializeUtil.deserialize("bF"));
            Assert.Equal(-42, ((Integer) SerializeUtil.deserialize("i-42")).intValue());
            // One third has no short decimal form, so this checks that the written double keeps
            // enough digits for an exact round trip.
            Assert.Equal(1.0 / 3, (double) (Double) SerializeUtil.deserialize(SerializeUtil.serialize(new Double(1.0 / 3))));
            Assert.Equal("hello", SerializeUtil.deserialize("shello"));
        }

        [Fact]
        public void Special_characters_are_escaped_by_their_code_and_read_back()
        {
            string text = "a~b{c}d;e:f\n\u00e9\u20ac";
            string serialized = SerializeUtil.serialize(text);
            // Each of ~ { } ; and newline is written as ~code~ with its decimal character code
            // (126, 123, 125, 59, 10), as are é (233) and € (8364). The colon is left as it is,
            // and two escapes in a row simply touch, as in ~10~~233~.
            Assert.Equal("sa~126~b~123~c~125~d~59~e:f~10~~233~~8364~", serialized);
            Assert.Equal(text, SerializeUtil.deserialize(serialized));
        }

        [Fact]
        public void Every_model_type_is_read_back_as_it_was_written()
        {
            Bounds bounds = Path().getBounds();
            Error error = new Error(Constants.ERROR_INVALID_ARGUMENT, "No such resource");
            MeasureState state = new MeasureState();
            state.isComplete = true;
            state.spatialPoint = Point(1, 2, 3);
            state.spatialLine = Path();
            state.mode = "distance";
            state.properties = new AList<MeasureProperty>(MeasureProperty.TYPE);
            state.properties.add(new MeasureProperty("length", "Length", "12.5", "m"));
            state.mapObjects = new AList<MapObject>(MapObject.TYPE);
            object[] instances = { bounds, Color.fromRGBA(1, 2, 3, 4), Point(1.5, -2, 0.25), Path().parts.get(0), Path(), error,
                new MeasureProperty("area", "Area", "3", "m2"), state, new TimeSpan("2024-01-01", null), new Notification("info", "c1", "Saved") };
            foreach (object instance in instances)
            {
                string serialized = SerializeUtil.serialize(instance);
                object copy = SerializeUtil.deserialize(serialized);
                // A copy must have the same runtime type and serialize to the same text, so any
                // field dropped or changed on the way back shows up as a different string.
                Assert.IsType(instance.GetType(), copy);
                Assert.Equal(serialized, SerializeUtil.serialize(copy));
            }

            Bounds boundsCopy = (Bounds) SerializeUtil.deserialize(SerializeUtil.serialize(bounds));
            Assert.True(boundsCopy.valid);
            Assert.False(boundsCopy.is3D);
            // The bounds of Path() take minY -5 from the point (4.5, -5, 6) and maxY 8 from the
            // point (7, 8).
            Assert.Equal(-5, boundsCopy.minY);
            Assert.Equal(8, boundsCopy.maxY);
            MeasureState stateCopy = (MeasureState) SerializeUtil.deserialize(SerializeUtil.serialize(state));
            Assert.True(stateCopy.isComplete);
            Assert.Equal("12.5", stateCopy.properties.get(0).value);
            // The empty map object list comes back as a list, not null.
            Assert.Equal(0, stateCopy.mapObjects.size());
            Assert.Equal(4.5, stateCopy.spatialLine.parts.get(0).points.get(1).x);
            // The 2D point's null CRS stays null rather than taking the path's CRS.
            Assert.Null(stateCopy.spatialLine.parts.get(1).points.get(0).crs);
            Assert.Equal("No such resource", ((Error) SerializeUtil.deserialize(SerializeUtil.serialize(error))).errorMessage);
        }

        [Fact]
        public void A_map_object_keeps_its_geometry_colors_and_sizes()
        {
            MapObject mapObject = new MapObject();
            mapObject.objectType = MapObject.TYPE_VECTOR;
            // The id holds a semicolon and the label holds braces, the marks that separate and
            // close fields, so both test escaping inside nested objects.
            mapObject.objectId = "o;1";
            mapObject.resourceId = "r1";
            mapObject.spatialArea = Path();
            mapObject.color = Color.fromRGB(255, 0, 0);
            mapObject.fillColor = Color.fromRGBA(0, 0, 255, 0);
            mapObject.lineWidth = 2.5;
            mapObject.label = "Label {1}";
            mapObject.labelPosition = Point(1, 2, 0);

            MapObject copy = (MapObject) SerializeUtil.deserialize(SerializeUtil.serialize(mapObject));

            Assert.Equal("o;1", copy.objectId);
            Assert.Equal("r1", copy.resourceId);
            Assert.Equal("Label {1}", copy.label);
            Assert.Equal("28992", copy.spatialArea.crs);
            Assert.Equal(2, copy.spatialArea.parts.size());
            // fromRGB reads back with alpha 255, while the explicit alpha of 0 on the fill color
            // survives.
            Assert.Equal(255, copy.color.alpha);
            Assert.Equal(0, copy.fillColor.alpha);
            Assert.Equal(255, copy.fillColor.blue);
            Assert.Equal(2.5, copy.lineWidth);
            // Fields never set come back as their defaults: labelFontSize -1 and a null
            // spatialPoint.
            Assert.Equal(-1, copy.labelFontSize);
            Assert.Null(copy.spatialPoint);
        }

        [Fact]
        public void Defaults_are_left_out_of_the_text_and_read_back()
        {
            // Fields equal to their default are not written: alpha is left out at 255 but written
            // as a:i0 at 0.
            Assert.Equal("{_c:sO;r:i1;g:i2;b:i3}", SerializeUtil.serialize(Color.fromRGB(1, 2, 3)));
            Assert.Equal("{_c:sO;r:i1;g:i2;b:i3;a:i0}", SerializeUtil.serialize(Color.fromRGBA(1, 2, 3, 0)));
            // This 2D coordinate writes only its class tag, so its z of 5 is not written.
            Assert.Equal("{_c:sC}", SerializeUtil.serialize(new Coordinate(null, 0, 0, 5, false)));

            // Key 3 carries the 3D flag. z is only applied when that flag is true, so the second
            // text, which has no flag, reads back with z 0.
            Coordinate origin = (Coordinate) SerializeUtil.deserialize("{_c:sC;z:f5;3:bT}");
            Assert.Equal(0, origin.x);
            Assert.Equal(5, origin.z);
            Assert.True(origin.is3D);
            Assert.Equal(0, ((Coordinate) SerializeUtil.deserialize("{_c:sC;z:f5}")).z);
        }

        [Fact]
        public void Lists_and_maps_nest_and_come_back_with_their_types()
        {
            AList<Coordinate> points = new AList<Coordinate>(Coordinate.TYPE);
            points.add(Point(1, 2, 3));
            points.add(null);
            AMap<string> names = new AMap<string>(Collections.TYPE_STRING);
            names.set("a;b", "x}y");
            AMap<object> map = new AMap<object>(Collections.TYPE_OBJECT);
            map.set("points", points);
            map.set("names", names);
            map.set("count", new Integer(2));
            map.set("scale", new Double(0.5));
            // A null value still keeps its key, which the key-order check at the end relies on.
            map.set("empty", null);
            AList<Boolean> flags = new AList<Boolean>(Collections.TYPE_BOOLEAN);
            flags.add(Boolean.FALSE);
            map.set("flags", flags);
            map.set("flag", Boolean.TRUE);

            AMap<object> copy = (AMap<object>) SerializeUtil.deserialize(SerializeUtil.serialize(map));

            AList<Coordinate> pointsCopy = (AList<Coordinate>) copy.get("points");
            Assert.Equal(2, pointsCopy.size());
            Assert.Equal(3, pointsCopy.get(0).z);
            Assert.Null(pointsCopy.get(1));
            Assert.Equal("x}y", ((AMap<string>) copy.get("names")).get("a;b"));
            Assert.Equal(2, copy.getInt2("count", 0));
            Assert.Equal(0.5, copy.getFloat2("scale", 0));
            Assert.Same(Boolean.FALSE, ((AList<Boolean>) copy.get("flags")).get(0));
            Assert.Same(Boolean.TRUE, copy.get("flag"));
            // Keys come back in insertion order: the first five are points, names, count, scale
            // and empty.
            Assert.Equal("points,names,count,scale,empty", string.Join(",", new[] { 0, 1, 2, 3, 4 }.Select(copy.listKeys().get)));
        }

        [Fact]
        public void Texts_and_values_that_the_format_cannot_hold_are_refused()
        {
            AMap<object> badKey = new AMap<object>(Collections.TYPE_OBJECT);
            // A colon cannot appear in a map key, although the semicolon in a;b above is allowed.
            badKey.set("a:b", "x");

            // The refused inputs are a null text, an unknown class tag, an unknown prefix letter,
            // a map with a colon in a key, and a plain object that has no serialized form.
            Assert.Throws<RuntimeException>(() => SerializeUtil.deserialize(null));
            Assert.Throws<RuntimeException>(() => SerializeUtil.deserialize("{_c:sZZ}"));
            Assert.Throws<RuntimeException>(() => SerializeUtil.deserialize("x"));
            Assert.Throws<RuntimeException>(() => SerializeUtil.serialize(badKey));
            Assert.Throws<RuntimeException>(() => SerializeUtil.serialize(new object()));
        }
    }
}
