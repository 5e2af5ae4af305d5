using com.nordenia.lib.lang;
using com.nordenia.tool;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class MeasureState
{
	/** Types */
	public static string TYPE = "MS";
	
	/** Variables */
    public bool isComplete;
    public Coordinate spatialPoint;
    public CoordinatePath spatialLine;
    public CoordinatePath spatialArea;
	public string mode;
    public AList<MeasureProperty> properties;
    public AList<MapObject> mapObjects;
    
	/** Create a new instance */
	public MeasureState() /* MeasureState */
	{
        // A new state starts incomplete, and its geometry, properties and map objects are null
        // rather than empty.
        isComplete = false;
        spatialPoint = null;
        spatialLine = null;
        spatialArea = null;
		mode = null;
		properties = null;
		mapObjects = null;
	}
	
	/** Returns a human-readable description of this object */
	public override string ToString() /* toString */
	{
		// Geometry is printed with null-safe calls because any of the three may be unset.
		// Properties and map objects are left out.
		return "[" + "MeasureState" + ":" + "isComplete" + "=" + isComplete + "," + "spatialPoint" + "=" + spatialPoint?.ToString() + "," + "spatialLine" + "=" + spatialLine?.ToString() + "," + "spatialArea" + "=" + spatialArea?.ToString() + "," + "mode" + "=" + mode + "]";
	}

}
}
