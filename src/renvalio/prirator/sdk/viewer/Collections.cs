/*
 * Turns a type tag string into an empty typed AList or AMap, so data that carries only a tag can
 * be rebuilt with the right element type. Both factories test the tag, in the same order, against
 * the basic tags declared here and then against each SDK type's TYPE field. They return on the
 * first match and pass the tag into the new collection. A tag with no branch throws
 * RuntimeException.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class Collections {
/// <summary>
/// These fields are public static and not readonly, so an assignment anywhere changes matching in
/// both factories and the tag given to lists built elsewhere, such as in BridgeViewer.
/// </summary>
public static string TYPE_OBJECT="_o";
public static string TYPE_STRING="_s";
public static string TYPE_INT="_i";
public static string TYPE_FLOAT="_f";
public static string TYPE_BOOLEAN="_b";
/// <summary>
/// Neither factory has a branch naming these two constants.
/// </summary>
public static string TYPE_LIST="AL";
public static string TYPE_MAP="AM";
public Collections(){
}
/// <summary>
/// For example, createList(Coordinate.TYPE) passes the five basic tags, matches the Coordinate
/// branch and returns a new AList&lt;Coordinate&gt; carrying that tag. The caller receives it as
/// IList and must cast it to use it typed.
/// </summary>
public static IList createList(string genericType){
// The first equal tag wins, so if two types ever shared the same text, the earlier branch would
// take it.
if(Strings.equals(genericType,Collections.TYPE_OBJECT))return new AList<object>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_STRING))return new AList<string>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_INT))return new AList<Integer>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_FLOAT))return new AList<Double>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_BOOLEAN))return new AList<Boolean>(genericType);
	if(Strings.equals(genericType,Bounds.TYPE))return new AList<Bounds>(genericType);
	if(Strings.equals(genericType,Color.TYPE))return new AList<Color>(genericType);
	if(Strings.equals(genericType,Coordinate.TYPE))return new AList<Coordinate>(genericType);
	if(Strings.equals(genericType,CoordinatePart.TYPE))return new AList<CoordinatePart>(genericType);
	if(Strings.equals(genericType,CoordinatePath.TYPE))return new AList<CoordinatePath>(genericType);
	if(Strings.equals(genericType,Error.TYPE))return new AList<Error>(genericType);
	if(Strings.equals(genericType,MapObject.TYPE))return new AList<MapObject>(genericType);
	if(Strings.equals(genericType,MeasureProperty.TYPE))return new AList<MeasureProperty>(genericType);
	if(Strings.equals(genericType,MeasureState.TYPE))return new AList<MeasureState>(genericType);
	if(Strings.equals(genericType,TimeSpan.TYPE))return new AList<TimeSpan>(genericType);
throw new com.nordenia.lib.lang.RuntimeException("Cannot create list of type: "+genericType);
}
/// <summary>
/// This method mirrors createList branch for branch, so a type added to one factory needs the same
/// branch in the other.
/// </summary>
public static IMap createMap(string genericType){
if(Strings.equals(genericType,Collections.TYPE_OBJECT))return new AMap<object>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_STRING))return new AMap<string>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_INT))return new AMap<Integer>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_FLOAT))return new AMap<Double>(genericType);
	if(Strings.equals(genericType,Collections.TYPE_BOOLEAN))return new AMap<Boolean>(genericType);
	if(Strings.equals(genericType,Bounds.TYPE))return new AMap<Bounds>(genericType);
	if(Strings.equals(genericType,Color.TYPE))return new AMap<Color>(genericType);
	if(Strings.equals(genericType,Coordinate.TYPE))return new AMap<Coordinate>(genericType);
	if(Strings.equals(genericType,CoordinatePart.TYPE))return new AMap<CoordinatePart>(genericType);
	if(Strings.equals(genericType,CoordinatePath.TYPE))return new AMap<CoordinatePath>(genericType);
	if(Strings.equals(genericType,Error.TYPE))return new AMap<Error>(genericType);
	if(Strings.equals(genericType,MapObject.TYPE))return new AMap<MapObject>(genericType);
	if(Strings.equals(genericType,MeasureProperty.TYPE))return new AMap<MeasureProperty>(genericType);
	if(Strings.equals(genericType,MeasureState.TYPE))return new AMap<MeasureState>(genericType);
	if(Strings.equals(genericType,TimeSpan.TYPE))return new AMap<TimeSpan>(genericType);
throw new com.nordenia.lib.lang.RuntimeException("Cannot create map of type: "+genericType);
}
}
}
