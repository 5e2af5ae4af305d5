/*
 * Unit tests for the viewer's value types: coordinates, parts, paths and bounds, map objects,
 * colors, the collection factory, promises and signals. Two helpers build parts and paths from
 * points, and the tests check WKT text, bounds, copies and crs lookup on them. The promise tests
 * settle promises on a second thread, to cover listeners added before and during the state change.
 */
using com.nordenia.lib.lang;
using renvalio.prirator.sdk.viewer;
using Xunit;

namespace RenvaLio.PriraTor.SDK.Tests
{
    public class ModelTests
    {
        private static CoordinatePart Part(params Coordinate[] points)
        {
            CoordinatePart part = new CoordinatePart();
            foreach (Coordinate point in points) part.points.add(point);
            return part;
        }

        private static CoordinatePath PathOf(params CoordinatePart[] parts)
        {
            CoordinatePath path = new CoordinatePath();
            foreach (CoordinatePart part in parts) path.parts.add(part);
            return path;
        }

        [Fact]
        public void Coordinate_writes_wkt_joins_and_copies()
        {
            Coordinate point = Coordinate.fromXY("4326", 1.5, -2);
            AList<Coordinate> list = new AList<Coordinate>(Coordinate.TYPE);
            list.add(point);
            list.add(Coordinate.fromXYZ("4326", 1, 2, 3));

            // The expected texts write -2 and 1 with no fraction, and add Z and a third value only
            // for the 3D point.
            Assert.Equal("Point (1.5 -2)", point.asWKT());
            Assert.Equal("Point Z (1 2 3)", list.get(1).asWKT());
            // Each coordinate is written as its bracketed text, comma-separated, with z only for
            // the 3D one; a null list gives an empty string.
            Assert.Equal("[Coordinate:crs=4326,x=1.5,y=-2],[Coordinate:crs=4326,x=1,y=2,z=3]", Coordinate.join(list));
            Assert.Equal("", Coordinate.join(null));
            Coordinate copy = point.copy();
            copy.x = 9;
            Assert.Equal(1.5, point.x);
        }

        [Fact]
        public void CoordinatePart_makes_lines_bounds_and_deep_copies_and_finds_its_crs()
        {
            CoordinatePart line = CoordinatePart.createLine(Coordinate.fromXYZ("a", 3, -1, 5), Coordinate.fromXYZ("b", -2, 4, 1));
            Bounds bounds = line.getBounds();
            CoordinatePart copy = line.copy();
            copy.points.get(0).x = 100;

            Assert.Equal("a", line.crs);
            Assert.True(bounds.valid && bounds.is3D);
            // The first point sets min and max to (3, -1, 5). The second point, (-2, 4, 1), lowers
            // minX to -2 and minZ to 1 and raises maxY to 4, and both points being 3D keeps is3D
            // true.
            Assert.Equal(new[] { -2.0, -1, 1, 3, 4, 5 }, new[] { bounds.minX, bounds.minY, bounds.minZ, bounds.maxX, bounds.maxY, bounds.maxZ });
            Assert.Equal(3, line.points.get(0).x);
            Assert.False(new CoordinatePart().getBounds().valid);
            // The lookup skips the first point's null crs and takes "b"; with only null crs it
            // gives null.
            Assert.Equal("b", Part(Coordinate.fromXY(null, 0, 0), Coordinate.fromXY("b", 1, 1)).findTopLevelCRS());
            Assert.Null(Part(Coordinate.fromXY(null, 0, 0)).findTopLevelCRS());
        }

        [Fact]
        public void Bounds_is_2D_once_a_2D_coordinate_is_added()
        {
            Bounds bounds = new Bounds("4326");
            // The first point sets every min and max to 1 and is3D to true. The 2D point then
            // gives minY = min(1, 0) = 0, maxX = max(1, 2) = 2 and is3D = true && false.
            bounds.addCoordinate(Coordinate.fromXYZ("4326", 1, 1, 1));
            bounds.addCoordinate(Coordinate.fromXY("4326", 2, 0));

            Assert.False(bounds.is3D);
            Assert.Equal(0, bounds.minY);
            Assert.Equal(2, bounds.maxX);
        }

        [Fact]
        public void CoordinatePath_writes_line_and_polygon_wkt()
        {
            // open ends at (1, 1.5), away from its start (0, 0); closed ends on its start point
            // and is 3D.
            CoordinatePart open = Part(Coordinate.fromXY(null, 0, 0), Coordinate.fromXY(null, 1, 0), Coordinate.fromXY(null, 1, 1.5));
            CoordinatePart closed = Part(Coordinate.fromXYZ(null, 0, 0, 1), Coordinate.fromXYZ(null, 1, 0, 1), Coordinate.fromXYZ(null, 0, 0, 1));

            Assert.Equal("LineString (0 0,1 0,1 1.5)", PathOf(open).asPolylineWKT());
            Assert.Equal("MultiLineString ((0 0,1 0,1 1.5),(0 0,1 0,1 1.5))", PathOf(open, open).asPolylineWKT());
            Assert.Equal("MultiLineString Empty", PathOf().asPolylineWKT());
            // As a polygon, the open part gets its first point repeated at the end to close the
            // ring, while the closed part is written as it is, with Z.
            Assert.Equal("Polygon ((0 0,1 0,1 1.5,0 0))", PathOf(open).asPolygonWKT());
            Assert.Equal("Polygon Z ((0 0 1,1 0 1,0 0 1))", PathOf(closed).asPolygonWKT());
            Assert.Equal("Polygon Empty", PathOf().asPolygonWKT());
        }

        [Fact]
        public void CoordinatePath_bounds_copies_and_finds_the_crs_from_path_then_parts_then_points()
        {
            CoordinatePart part = Part(Coordinate.fromXY("point", 1, 2), Coordinate.fromXY(null, -3, 4));
            CoordinatePath path = PathOf(Part(Coordinate.fromXY(null, 0, 0)), part);
            // The lookup order is path crs, then part crs, then point crs: at first only a point
            // carries one, then the part's crs overrides it, then the path's does.
            Assert.Equal("point", path.findTopLevelCRS());
            part.crs = "part";
            Assert.Equal("part", path.findTopLevelCRS());
            path.crs = "path";
            Assert.Equal("path", path.findTopLevelCRS());

            // The bounds take the path's crs and span the points of every part: minX -3 and maxY 4
            // both come from (-3, 4).
            Bounds bounds = path.getBounds();
            Assert.Equal("path", bounds.crs);
            Assert.Equal(-3, bounds.minX);
            Assert.Equal(4, bounds.maxY);

            // The copy is deep: changing a copied point or adding a part leaves the original's x
            // at 1 and its two parts.
            CoordinatePath copy = path.copy();
            copy.parts.get(1).points.get(0).x = 50;
            copy.parts.add(new CoordinatePart());
            Assert.Equal(1, path.parts.get(1).points.get(0).x);
            Assert.Equal(2, path.parts.size());
        }

        [Fact]
        public void MapObject_copy_copies_geometry_and_properties_and_shares_colors()
        {
            MapObject mapObject = new MapObject();
            mapObject.spatialPoint = Coordinate.fromXY("4326", 1, 2);
            mapObject.color = Color.fromRGB(1, 2, 3);
            mapObject.properties = new AMap<string>(Collections.TYPE_STRING);
            mapObject.properties.set("name", "tree");

            // Geometry and properties are copied, while Assert.Same expects the color to be the
            // same object in both.
            MapObject copy = mapObject.copy();
            copy.spatialPoint.x = 10;
            copy.properties.set("height", "4");

            Assert.Equal(1, mapObject.spatialPoint.x);
            Assert.Equal("tree", copy.properties.get("name"));
            Assert.Equal(1, mapObject.properties.listKeys().size());
            Assert.Same(mapObject.color, copy.color);
        }

        [Fact]
        public void Color_defaults_to_opaque_and_writes_its_channels()
        {
            // fromRGB gives alpha 255. The strings join the channels with dots, and ARGB puts
            // alpha first, giving 255.255.128.0.
            Color color = Color.fromRGB(255, 128, 0);
            Color copy = Color.fromRGBA(1, 2, 3, 4).copy();

            Assert.Equal(255, color.alpha);
            Assert.Equal("255.128.0", color.toStringRGB());
            Assert.Equal("255.128.0.255", color.toStringRGBA());
            Assert.Equal("255.255.128.0", color.toStringARGB());
            Assert.Equal("1.2.3.4", copy.toStringRGBA());
        }

        [Fact]
        public void Collections_create_typed_lists_and_maps_by_tag_and_refuse_other_tags()
        {
            // Each tag picks the item type of the new list or map and is kept as its generic type;
            // an unknown tag such as "XX", or null, throws RuntimeException.
            Assert.IsType<AList<Integer>>(Collections.createList(Collections.TYPE_INT));
            Assert.IsType<AList<MapObject>>(Collections.createList(MapObject.TYPE));
            Assert.IsType<AMap<string>>(Collections.createMap(Collections.TYPE_STRING));
            Assert.IsType<AMap<TimeSpan>>(Collections.createMap(TimeSpan.TYPE));
            Assert.Equal(Color.TYPE, Collections.createList(Color.TYPE).getGenericType());
            Assert.Throws<RuntimeException>(() => Collections.createList("XX"));
            Assert.Throws<RuntimeException>(() => Collections.createMap(null));
        }

        [Fact]
        public void Promise_runs_its_listeners_and_waitFor_gives_the_result()
        {
            Promise<string> promise = new Promise<string>();
            string early = null, late = null;
            // This listener is queued while the promise is pending and run by setResolved; the one
            // added after resolution is run at once by then.
            promise.then(value => early = value, failure => early = "failed");
            Assert.True(promise.isPending());

            promise.setResolved2("done");
            promise.then(value => late = value, null);

            Assert.Equal("done", early);
            Assert.Equal("done", late);
            Assert.Equal("done", promise.waitFor());

            // A listener that is added while another thread resolves the promise runs once.
            for (int i = 0; i < 20000; i++)
            {
                Promise<string> raced = new Promise<string>();
                int calls = 0;
                // Interlocked keeps the count exact when the listener runs on the resolving
                // thread, and the many rounds let then run both before and after the state change.
                System.Threading.Tasks.Task resolving = System.Threading.Tasks.Task.Run(() => raced.setResolved("done"));
                raced.then(value => System.Threading.Interlocked.Increment(ref calls), null);
                resolving.Wait();
                Assert.Equal(1, calls);
            }
        }

        [Fact]
        public void A_failed_promise_reaches_catchError_and_waitFor_throws()
        {
            Promise<string> promise = new Promise<string>();
            promise.setId(7);
            object failure = null;
            promise.catchError(value => failure = value);

            // The 20 ms delay makes it likely that waitFor finds the promise pending and polls
            // every millisecond until setFailed sets state 2.
            System.Threading.Tasks.Task failing = System.Threading.Tasks.Task.Run(() => { System.Threading.Thread.Sleep(20); promise.setFailed("photo_not_found"); });
            PromiseFailureException error = Assert.Throws<PromiseFailureException>(() => promise.waitFor());
            // waitFor may return before the failing thread has run the listeners.
            failing.Wait();

            Assert.Equal("Promise 7 failed: photo_not_found", error.Message);
            Assert.Equal("photo_not_found", failure);
            Assert.True(promise.isFailed());
        }

        [Fact]
        public void Signal_dispatches_to_the_listeners_that_are_added()
        {
            Signal<Coordinate> signal = new Signal<Coordinate>();
            int calls = 0;
            System.Action<Coordinate> listener = value => calls++;
            // Dispatching before any listener is added reaches nothing, and so does dispatching
            // after remove. The string fails its cast with no listener call, so only the
            // Coordinate dispatch is counted.
            signal.dispatch(null);
            signal.add(listener);
            signal.dispatchObject(Coordinate.fromXY(null, 0, 0));
            Assert.Throws<System.InvalidCastException>(() => signal.dispatchObject("not a coordinate"));
            signal.remove(listener);
            signal.dispatch(null);

            Assert.Equal(1, calls);
        }
    }
}
