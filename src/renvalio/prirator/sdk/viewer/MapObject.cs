/*
 * MapObject holds one map item: optional point, line and area geometry, colors, line width, a
 * symbol, a label and a map of string properties. The constructor sets every reference to null,
 * orientation to 0.0 and the font size, line width and symbol size to -1.0. copy() builds a new
 * instance field by field. Geometry, the symbol path and the label position are duplicated through
 * their own copy() methods, and properties through a new map. Strings and colors are assigned
 * directly.
 */
using com.nordenia.lib.lang;
using com.nordenia.tool;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class MapObject
{
	/** Types */
	public static string TYPE = "M";
	public static string TYPE_VECTOR = "vector";
	public static string TYPE_FOOTPRINT = "footprint";
	public static string TYPE_FOV = "fov";
    public static string TYPE_MEASUREMENT = "measurement";
    public static string TYPE_GLOBAL = "global";
	
    /** Variables */
    public Coordinate spatialPoint;
    public CoordinatePath spatialLine;
    public CoordinatePath spatialArea;
    public string objectType;
	public string resourceId;
    public string objectId;
    public Color color;
    public Color fillColor;
    public double lineWidth;
	public string symbolName;
	public string symbolUrl;
    public double symbolSize;
    public CoordinatePath symbolPath;
    public double symbolOrientation;
    public string label;
    public Coordinate labelPosition;
    public double labelFontSize;
    public string labelFontName;
	public Color labelColor;
	public AMap<string> properties;
	
	/** Create a new instance */
	public MapObject() /* MapObject */
	{
		symbolOrientation = 0.0d;
		spatialPoint = null;
		spatialLine = null;
		spatialArea = null;
		resourceId = null;
        objectType = null;
        objectId = null;
        label = null;
        labelPosition = null;
        labelFontSize = -1.0d;
        labelFontName = null;
        labelColor = null;
        color = null;
        fillColor = null;
        lineWidth = -1.0d;
        symbolName = null;
        symbolPath = null;
        symbolSize = -1.0d;
        properties = null;
	}
	
	/** Create a copy of this object */
	public virtual MapObject copy()
	{
		MapObject obj = new MapObject();
		// Each nested object is copied only when present, so a null field in the source stays null
		// as set by the new instance's constructor.
		if (spatialPoint != null) obj.spatialPoint = spatialPoint.copy();
		if (spatialLine != null) obj.spatialLine = spatialLine.copy();
		if (spatialArea != null) obj.spatialArea = spatialArea.copy();
		obj.objectType = objectType;
		obj.resourceId = resourceId;
		obj.objectId = objectId;
		obj.color = color;
		obj.fillColor = fillColor;
		obj.lineWidth = lineWidth;
		obj.symbolName = symbolName;
		obj.symbolUrl = symbolUrl;
		obj.symbolSize = symbolSize;
		if (symbolPath != null) obj.symbolPath = symbolPath.copy();
		obj.symbolOrientation = symbolOrientation;
		obj.label = label;
		if (labelPosition != null) obj.labelPosition = labelPosition.copy();
		obj.labelFontSize = labelFontSize;
		obj.labelFontName = labelFontName;
		obj.labelColor = labelColor;
		if (properties != null)
		{
            // A fresh map is filled key by key, so adding or removing keys on the copy leaves the
            // source's properties unchanged; a null source map stays null.
            obj.properties = new AMap<string>(Collections.TYPE_STRING);
			AList<string> keys = properties.listKeys();
			for (int index = 0; index < keys.size(); index++)
			{
				string key = keys.get(index);
				obj.properties.set(key, properties.get(key));
			}
		}
		return obj;
	}
	
	/** Returns a human-readable description of this object */
	public override string ToString() /* toString */
	{
		// Only the type and id appear, so two objects with different geometry or style can print
		// the same text.
		return "[" + "MapObject" + ":" + "objectType" + "=" + objectType + "," + "objectId" + "=" + objectId + "]";
	}
}
}
