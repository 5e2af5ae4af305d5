/*
 * Defines the contract for a 3D viewer: abstract operations that subclasses implement, plus Signal
 * fields through which the viewer reports events to subscribers. Callers add listeners to these
 * signals and call the abstract methods. Some methods return a Promise, while others return their
 * result directly. The non-string signal payloads (Bounds, Coordinate, CoordinatePart, MapObject,
 * TimeSpan and Notification) are all types that SerializeUtil can tag and rebuild.
 */
using com.nordenia.lib.lang;
using com.nordenia.lib.util;
namespace renvalio.prirator.sdk.viewer {
    public abstract class Viewer3DM {
        /// <summary>
        /// Set to null by the constructor; nothing in this class assigns it a Promise.
        /// </summary>
        public Promise<Viewer3DM> isReady;
        public Signal<string> onAppStateChanged;
        public Signal<string> onFootprintsChanged;
        public Signal<string> onFieldOfViewsChanged;
        public Signal<string> onGlobalsChanged;
        public Signal<string> onMeasureStateChanged;
        public Signal<Bounds> onZoomToExtent;
        public Signal<Coordinate> onPanToPosition;
        public Signal<Coordinate> onFocusPositionChanged;
        public Signal<CoordinatePart> onViewVectorChanged;
        public Signal<string> onPickPositionRequested;
        public Signal<string> onPickPositionCancelled;
        public Signal<MapObject> onOverlayObjectSelected;
        public Signal<MapObject> onOverlayObjectChanged;
        public Signal<MapObject> onOverlayObjectDeleted;
        public Signal<MapObject> onOverlayObjectCreated;
        public Signal<TimeSpan> onWorkspaceTimeFilterChanged;
        public Signal<string> onWorkspaceOpened;
        public Signal<string> onWorkspaceClosed;
        public Signal<string> onSettingChanged;
        public Signal<Notification> onNotification;
        public Signal<string> onPhotoOpened;
        public Signal<string> onPhotoClosed;
        /// <summary>
        /// Creates every signal in the constructor, so listeners can be added as soon as the object
        /// exists and before any event is dispatched.
        /// </summary>
        public Viewer3DM(string applicationName, AMap<object> options) {
            isReady = null;
            onAppStateChanged = new Signal<string>();
            onFootprintsChanged = new Signal<string>();
            onFieldOfViewsChanged = new Signal<string>();
            onGlobalsChanged = new Signal<string>();
            onMeasureStateChanged = new Signal<string>();
            onZoomToExtent = new Signal<Bounds>();
            onPanToPosition = new Signal<Coordinate>();
            onFocusPositionChanged = new Signal<Coordinate>();
            onViewVectorChanged = new Signal<CoordinatePart>();
            onPickPositionRequested = new Signal<string>();
            onPickPositionCancelled = new Signal<string>();
            onOverlayObjectSelected = new Signal<MapObject>();
            onOverlayObjectChanged = new Signal<MapObject>();
            onOverlayObjectDeleted = new Signal<MapObject>();
            onOverlayObjectCreated = new Signal<MapObject>();
            onWorkspaceOpened = new Signal<string>();
            onWorkspaceClosed = new Signal<string>();
            onWorkspaceTimeFilterChanged = new Signal<TimeSpan>();
            onSettingChanged = new Signal<string>();
            onNotification = new Signal<Notification>();
            onPhotoOpened = new Signal<string>();
            onPhotoClosed = new Signal<string>();
        }
        // ---- external API
        public abstract void close();
        public abstract void setSize(double width, double height);
        public abstract TimeSpan getWorkspaceTimeFilter();
        public abstract void setWorkspaceTimeFilter(TimeSpan value);
        /// <summary>
        /// Footprints come back through a Promise and depend on the given view bounds and scale
        /// denominator, while getFieldOfViews2D and getGlobals return their lists directly.
        /// </summary>
        public abstract Promise<AList<MapObject>> getFootprints2D(Bounds viewbounds, double scaleDenominator);
        public abstract AList<MapObject> getFieldOfViews2D();
        public abstract AList<MapObject> getGlobals();
        public abstract MeasureState getMeasureState();
        public abstract Coordinate getFocusPosition();
        public abstract CoordinatePart getViewVector();
        public abstract Promise<string[]> setFocusPosition(Coordinate position);
        /// <summary>
        /// Same call as setFocusPosition, with an extra AMap of options; both resolve to a string
        /// array.
        /// </summary>
        public abstract Promise<string[]> setFocusPositionWithOptions(Coordinate position, AMap<object> options);
        public abstract Promise<string> getSnapshot(string view, AMap<object> options);
        public abstract void setPickPosition(Coordinate position);
        public abstract void setPickPositionMapObject(MapObject mapObject);
        public abstract Promise<string> addView(Coordinate position, string renderMode, bool closeExistingViews);
        public abstract Promise<string> addViewWithOptions(Coordinate position, string renderMode, bool closeExistingViews, AMap<object> options);
        public abstract Promise<string> openPhoto(MapObject footprintObject);
        /// <summary>
        /// addOverlayObjects and clearOverlayObjects both take a resourceName string.
        /// </summary>
        public abstract void addOverlayObjects(AList<MapObject> list, string resourceName);
        public abstract void clearOverlayObjects(string resourceName);
        public abstract Coordinate transformCoordinate(Coordinate coordinate, string targetCRS);
        /// <summary>
        /// getProperty, setProperty and doAction name their target by a string and pass values as
        /// untyped objects, so the names and value types they accept are set by each subclass and
        /// not checked here.
        /// </summary>
        public abstract object getProperty(string propertyName);
        public abstract void setProperty(string propertyName, object propertyValue);
        public abstract object doAction(string action, AList<object> argumentList);
        /// <summary>
        /// Settings map strings to strings, unlike properties, which carry any object.
        /// </summary>
        public abstract string getSetting(string name);
        public abstract void setSetting(string name, string value);
        public abstract AMap<string> getResourceMetadata(string resourceId);
        public abstract Promise<string> closeSession();
        public abstract Promise<string> openSession();
        public abstract void setReferenceViewPosition(Coordinate position);
        public abstract Promise<string> getPhotoThumbnail(MapObject mapObject);
    }
}
