/*
 * Implements the viewer by forwarding each call to a BridgeFunction. Each method packs its
 * arguments into an object list, calls the function under a fixed name and converts the reply.
 * Data getters cast the reply directly. Promise-returning methods instead get an integer id back,
 * wrap it in a new promise and pass that promise to addPromise before returning it. Events travel
 * the other way through dispatchSignal, which deserializes a payload and fires the matching
 * inherited signal. The bool given to callFunction is true exactly where the method reads the
 * reply and false where the reply is dropped.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;
using renvalio.prirator.sdk;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class BridgeViewer  : Viewer3DM {
/// <summary>
/// Set once by the constructor and used by every forwarding method; a null bridge fails with
/// NullReferenceException at the first call.
/// </summary>
private BridgeFunction bridgeFunction;
public BridgeViewer(string applicationName, AMap<object> options,BridgeFunction bridgeFunction) : base(applicationName,options){
	this.bridgeFunction=bridgeFunction;
}
/// <summary>
/// Hands on each promise that a call returns, so that the answer with its id can settle it; a
/// subclass that receives those answers overrides this.
/// </summary>
protected virtual void addPromise<T>(Promise<T> promise){
}
public override void close(){
// An empty list is still sent, so the far side receives an argument list even for calls that take
// no arguments.
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
// The flag is false and the reply is never read, so close returns as soon as callFunction does,
// whatever comes back.
object callFunction_ret = this. bridgeFunction.callFunction("close",callFunction_argumentList,false);
return;
}
public override void setSize(double width,double height){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
// The doubles are wrapped in the library's Double so they can sit in an object list. Arguments
// carry no names, so only their position tells width from height and this order must match the far
// side.
callFunction_argumentList.add(new Double(width));
callFunction_argumentList.add(new Double(height));
object callFunction_ret = this. bridgeFunction.callFunction("setSize",callFunction_argumentList,false);
return;
}
public override Promise<AList<MapObject>> getFootprints2D(Bounds viewbounds,double scaleDenominator){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(viewbounds);
callFunction_argumentList.add(new Double(scaleDenominator));
// For promise methods the reply is not the footprints themselves but an integer id under which the
// real answer is later matched.
object callFunction_ret = this. bridgeFunction.callFunction("getFootprints2D",callFunction_argumentList,true);
// A reply of any type other than Integer throws InvalidCastException here.
Integer callFunction_result=((Integer)callFunction_ret);
Promise<AList<MapObject>> promise = new Promise<AList<MapObject>>();
promise.setId(callFunction_result.intValue());
// The promise is handed to addPromise before the caller sees it. With the empty addPromise in this
// class, nothing keeps or settles it.
this.addPromise(promise);
return promise;
}
public override AList<MapObject> getFieldOfViews2D(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("getFieldOfViews2D",callFunction_argumentList,true);
// Synchronous getters treat the reply itself as the data. A null reply is returned as null, and a
// reply of another type throws InvalidCastException.
return ((AList<MapObject> )callFunction_ret);
}
public override AList<MapObject> getGlobals(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("getGlobals",callFunction_argumentList,true);
return ((AList<MapObject> )callFunction_ret);
}
public override MeasureState getMeasureState(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("getMeasureState",callFunction_argumentList,true);
return ((MeasureState)callFunction_ret);
}
public override Coordinate getFocusPosition(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("getFocusPosition",callFunction_argumentList,true);
return ((Coordinate)callFunction_ret);
}
public override CoordinatePart getViewVector(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
// The remote name here is getFocusViewVector, not getViewVector; it is the remote name that has to
// match the far side.
object callFunction_ret = this. bridgeFunction.callFunction("getFocusViewVector",callFunction_argumentList,true);
return ((CoordinatePart)callFunction_ret);
}
public override Promise<string[]> setFocusPosition(Coordinate position){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(position);
// The promise pattern is the same as in getFootprints2D: the reply is an id, not the resulting
// strings.
object callFunction_ret = this. bridgeFunction.callFunction("setFocusPosition",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string[]> promise = new Promise<string[]>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string[]> setFocusPositionWithOptions(Coordinate position,AMap<object> options){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(position);
// The options map is sent as one element after the position, so the far side gets exactly two
// arguments.
callFunction_argumentList.add(options);
object callFunction_ret = this. bridgeFunction.callFunction("setFocusPositionWithOptions",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string[]> promise = new Promise<string[]>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string> addView(Coordinate position,string renderMode,bool closeExistingViews){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(position);
callFunction_argumentList.add(renderMode);
// Boolean.valueOf wraps the flag in the library's Boolean so it can go into the object list.
callFunction_argumentList.add(Boolean.valueOf(closeExistingViews));
object callFunction_ret = this. bridgeFunction.callFunction("addView",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string> addViewWithOptions(Coordinate position,string renderMode,bool closeExistingViews,AMap<object> options){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(position);
callFunction_argumentList.add(renderMode);
callFunction_argumentList.add(Boolean.valueOf(closeExistingViews));
callFunction_argumentList.add(options);
object callFunction_ret = this. bridgeFunction.callFunction("addViewWithOptions",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override void setPickPosition(Coordinate position){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(position);
// This call is fire-and-forget, so no confirmation or error from the far side reaches the caller.
object callFunction_ret = this. bridgeFunction.callFunction("setPickPosition",callFunction_argumentList,false);
return;
}
public override void addOverlayObjects(AList<MapObject> list,string resourceName){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
// The overlay list is added as a single element and not spread, so the far side gets two
// arguments: the whole list and the resource name.
callFunction_argumentList.add(list);
callFunction_argumentList.add(resourceName);
object callFunction_ret = this. bridgeFunction.callFunction("addOverlayObjects",callFunction_argumentList,false);
return;
}
public override void clearOverlayObjects(string resourceName){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(resourceName);
object callFunction_ret = this. bridgeFunction.callFunction("clearOverlayObjects",callFunction_argumentList,false);
return;
}
public override Coordinate transformCoordinate(Coordinate coordinate,string targetCRS){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(coordinate);
callFunction_argumentList.add(targetCRS);
// The conversion happens on the far side; this method only casts what comes back to Coordinate.
object callFunction_ret = this. bridgeFunction.callFunction("transformCoordinate",callFunction_argumentList,true);
return ((Coordinate)callFunction_ret);
}
public override object getProperty(string propertyName){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(propertyName);
object callFunction_ret = this. bridgeFunction.callFunction("getProperty",callFunction_argumentList,true);
// The reply is returned uncast, so each caller, such as getSDKVersion, must cast it to the type it
// expects.
return callFunction_ret;
}
public override void setProperty(string propertyName,object propertyValue){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(propertyName);
callFunction_argumentList.add(propertyValue);
object callFunction_ret = this. bridgeFunction.callFunction("setProperty",callFunction_argumentList,false);
return;
}
public virtual string getSDKVersion(){
// This version is read from the far side and can differ from Constants.SDK_VERSION, which is a
// local field. A non-string property value throws InvalidCastException.
return ((string)this. getProperty("JS_SDK_VERSION"));
}
public virtual string getSDKDate(){
return ((string)this. getProperty("JS_SDK_DATE"));
}
public override object doAction(string action,AList<object> argumentList){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(action);
// The caller's argument list is nested as one element after the action name, so the far side
// always gets exactly two arguments.
callFunction_argumentList.add(argumentList);
object callFunction_ret = this. bridgeFunction.callFunction("doAction",callFunction_argumentList,true);
return callFunction_ret;
}
public virtual void dispatchSignal(string signalName,string serializedValue){
object val=null;
// A null or empty payload leaves val as null, so listeners receive null rather than a
// deserialization attempt.
if(serializedValue!=null&&Strings.getLength(serializedValue)>0)val=SerializeUtil.deserialize(serializedValue);
// The checks are separate ifs, not else-ifs. Because every name differs, at most one signal fires,
// and an unknown name fires none and is dropped without notice.
if(Strings.equals(signalName,"onAppStateChanged"))this.onAppStateChanged.dispatchObject(val);
if(Strings.equals(signalName,"onFieldOfViewsChanged"))this.onFieldOfViewsChanged.dispatchObject(val);
if(Strings.equals(signalName,"onFocusPositionChanged"))this.onFocusPositionChanged.dispatchObject(val);
if(Strings.equals(signalName,"onFootprintsChanged"))this.onFootprintsChanged.dispatchObject(val);
if(Strings.equals(signalName,"onGlobalsChanged"))this.onGlobalsChanged.dispatchObject(val);
if(Strings.equals(signalName,"onMeasureStateChanged"))this.onMeasureStateChanged.dispatchObject(val);
if(Strings.equals(signalName,"onNotification"))this.onNotification.dispatchObject(val);
if(Strings.equals(signalName,"onOverlayObjectChanged"))this.onOverlayObjectChanged.dispatchObject(val);
if(Strings.equals(signalName,"onOverlayObjectCreated"))this.onOverlayObjectCreated.dispatchObject(val);
if(Strings.equals(signalName,"onOverlayObjectDeleted"))this.onOverlayObjectDeleted.dispatchObject(val);
if(Strings.equals(signalName,"onOverlayObjectSelected"))this.onOverlayObjectSelected.dispatchObject(val);
if(Strings.equals(signalName,"onPanToPosition"))this.onPanToPosition.dispatchObject(val);
if(Strings.equals(signalName,"onPhotoOpened"))this.onPhotoOpened.dispatchObject(val);
if(Strings.equals(signalName,"onPhotoClosed"))this.onPhotoClosed.dispatchObject(val);
if(Strings.equals(signalName,"onPickPositionCancelled"))this.onPickPositionCancelled.dispatchObject(val);
if(Strings.equals(signalName,"onPickPositionRequested"))this.onPickPositionRequested.dispatchObject(val);
if(Strings.equals(signalName,"onSettingChanged"))this.onSettingChanged.dispatchObject(val);
if(Strings.equals(signalName,"onViewVectorChanged"))this.onViewVectorChanged.dispatchObject(val);
if(Strings.equals(signalName,"onWorkspaceClosed"))this.onWorkspaceClosed.dispatchObject(val);
if(Strings.equals(signalName,"onWorkspaceOpened"))this.onWorkspaceOpened.dispatchObject(val);
if(Strings.equals(signalName,"onWorkspaceTimeFilterChanged"))this.onWorkspaceTimeFilterChanged.dispatchObject(val);
if(Strings.equals(signalName,"onZoomToExtent"))this.onZoomToExtent.dispatchObject(val);
}
public override string getSetting(string name){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(name);
object callFunction_ret = this. bridgeFunction.callFunction("getSetting",callFunction_argumentList,true);
// A non-string reply throws InvalidCastException, while a null reply comes back as null.
return ((string)callFunction_ret);
}
public override void setSetting(string name,string value){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(name);
callFunction_argumentList.add(value);
object callFunction_ret = this. bridgeFunction.callFunction("setSetting",callFunction_argumentList,false);
return;
}
/// <summary>
/// No using brings in System, and Collections reads TimeSpan.TYPE, so TimeSpan here is the SDK's
/// own type, not System.TimeSpan.
/// </summary>
public override TimeSpan getWorkspaceTimeFilter(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("getWorkspaceTimeFilter",callFunction_argumentList,true);
return ((TimeSpan)callFunction_ret);
}
public override void setWorkspaceTimeFilter(TimeSpan value){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(value);
// The time filter is sent as one argument, and nothing comes back to say whether the far side
// accepted it.
object callFunction_ret = this. bridgeFunction.callFunction("setWorkspaceTimeFilter",callFunction_argumentList,false);
return;
}
public override AMap<string> getResourceMetadata(string resourceId){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(resourceId);
object callFunction_ret = this. bridgeFunction.callFunction("getResourceMetadata",callFunction_argumentList,true);
AMap<object> metadata=((AMap<object> )callFunction_ret);
// A null reply is passed on as null rather than as an empty map.
if(metadata==null)return null;
AMap<string> result=new AMap<string>(Collections.TYPE_STRING);
AList<string> keys=metadata.listKeys();
// Each value is cast to string while copying. For example, a reply holding name → "Survey" yields
// the same pair in a string map, whereas a numeric value throws InvalidCastException part way
// through the copy.
for(int i=0;i<keys.size();i++){
string key=keys.get(i);
result.set(key,((string)metadata.get(key)));
}
return result;
}
public override Promise<string> closeSession(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("closeSession",callFunction_argumentList,true);
// The reply is an id, as with the other promise methods, so session state is only known once the
// matching answer arrives.
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string> getSnapshot(string view,AMap<object> options){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(view);
callFunction_argumentList.add(options);
object callFunction_ret = this. bridgeFunction.callFunction("getSnapshot",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string> openPhoto(MapObject footprintObject){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
// The footprint object goes across as it is, one argument, with the photo answer returned later
// through the promise.
callFunction_argumentList.add(footprintObject);
object callFunction_ret = this. bridgeFunction.callFunction("openPhoto",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override void setReferenceViewPosition(Coordinate value){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(value);
// Fire-and-forget, like setPickPosition: the caller gets no result.
object callFunction_ret = this. bridgeFunction.callFunction("setReferenceViewPosition",callFunction_argumentList,false);
return;
}
public override Promise<string> openSession(){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
object callFunction_ret = this. bridgeFunction.callFunction("openSession",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override Promise<string> getPhotoThumbnail(MapObject mapObject){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(mapObject);
// The thumbnail call follows the same id-to-promise steps as openPhoto.
object callFunction_ret = this. bridgeFunction.callFunction("getPhotoThumbnail",callFunction_argumentList,true);
Integer callFunction_result=((Integer)callFunction_ret);
Promise<string> promise = new Promise<string>();
promise.setId(callFunction_result.intValue());
this.addPromise(promise);
return promise;
}
public override void setPickPositionMapObject(MapObject mapObject){
AList<object> callFunction_argumentList=new AList<object>(Collections.TYPE_OBJECT);
callFunction_argumentList.add(mapObject);
// The map object is sent as one argument and the reply is ignored.
object callFunction_ret = this. bridgeFunction.callFunction("setPickPositionMapObject",callFunction_argumentList,false);
return;
}
}
}
