using com.nordenia.lib.lang;
using com.nordenia.tool;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class CoordinatePath
{
	/** Types */
	public static string TYPE = "CP";
	
	/** Variables */
    public string crs;
    public AList<CoordinatePart> parts;

	/** Creates a new instance */
	public CoordinatePath() /* CoordinatePath() */
	{
		crs = null;
		parts = new AList<CoordinatePart>(CoordinatePart.TYPE);
	}
	
    /** Get the bounding box of this path */
    public virtual Bounds getBounds()
    {
        // The bounds take this path's own crs, which may be null even when parts or points carry
        // one.
        Bounds bounds = new Bounds(crs);
        for (int index = 0; index < parts.size(); index++)
        {
            CoordinatePart part = parts.get(index);
            for (int pindex = 0; pindex < part.points.size(); pindex++)
            {
                Coordinate point = part.points.get(pindex);
                bounds.addCoordinate(point);
            }
        }
        return bounds;
    }

	/** Returns a human-readable description of this object */
	public override string ToString() /* toString */
	{
		return "[" + "CoordinatePath" + ":" + "crs" + "=" + crs + "," + "partCount" + "=" + Strings.toStringInt(parts.size()) + "]";
	}
	
    /** Get this path as a readable 'LineString' or 'MultiLineString' object */
    public virtual string asPolylineWKT()
    {    
        // A single part gives a LineString, more parts give a MultiLineString, and no parts give
        // "MultiLineString Empty".
        if (parts.size() == 1)
        {
            // LineString syntax
            StringBuilder sb = new StringBuilder();
            sb.append("LineString ");
            // The first point of the first part decides the Z flag for the whole output, so a part
            // whose points differ in dimension still gets the same number of values per point.
            bool has3D = parts.get(0).points.get(0).is3D;
            if (has3D) sb.append("Z ");
            sb.append("(");
            CoordinatePart part = parts.get(0);
            for (int pindex = 0; pindex < part.points.size(); pindex++)
            {
                if (pindex > 0) sb.append(",");
                Coordinate point = part.points.get(pindex);
				if (has3D) sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y) + " " + Strings.toStringDouble(point.z));
				else sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y));
            }
            sb.append(")");
            return sb.ToString();
        }
        else if (parts.size() > 1)
        {
            // MultiLineString
            StringBuilder sb = new StringBuilder();
            sb.append("MultiLineString ");
            bool has3D = parts.get(0).points.get(0).is3D;
            if (has3D) sb.append("Z ");
            sb.append("(");
            for (int index1 = 0; index1 < parts.size(); index1++)
            {
                if (index1 > 0) sb.append(",");
                sb.append("(");
                CoordinatePart part = parts.get(index1);
                for (int pindex = 0; pindex < part.points.size(); pindex++)
                {
                    if (pindex > 0) sb.append(",");
                    Coordinate point = part.points.get(pindex);
					if (has3D) sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y) + " " + Strings.toStringDouble(point.z));
					else sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y));
                }
                sb.append(")");
            }
            sb.append(")");
            return sb.ToString();
        }
        else return "MultiLineString Empty";
    }

    /** Get this path as a readable 'Polygon' object */
    public virtual string asPolygonWKT()
    {    
        // With no parts the text "Polygon Empty" is returned. A part with no points would fail on
        // its first point here.
        if (parts.size() > 0)
        {
            // Polygon syntax
            StringBuilder sb = new StringBuilder();
            sb.append("Polygon ");
            // As in the line output, the first point of the first ring sets the Z flag for every
            // ring.
            bool has3D = parts.get(0).points.get(0).is3D;
            if (has3D) sb.append("Z ");
            sb.append("(");
            for (int index1 = 0; index1 < parts.size(); index1++)
            {
                if (index1 > 0) sb.append(",");
                sb.append("(");
                CoordinatePart part = parts.get(index1);
                // Each ring is closed by repeating its first point when the last point's WKT
                // differs from it. Example: points (0 0),(1 0),(1 1) become (0 0,1 0,1 1,0 0).
                Coordinate startPoint = part.points.get(0);
                for (int pindex = 0; pindex < part.points.size(); pindex++)
                {
                    if (pindex > 0) sb.append(",");
                    Coordinate point = part.points.get(pindex);
					if (has3D) sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y) + " " + Strings.toStringDouble(point.z));
					else sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y));
                    // Closure is checked on the WKT text of the points, so two points count as
                    // equal only when their formatted output matches.
                    if (pindex == part.points.size() - 1 && !Strings.equals(point.asWKT(), startPoint.asWKT()))
                    {
                        sb.append(",");
                        point = startPoint;
						if (has3D) sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y) + " " + Strings.toStringDouble(point.z));
						else sb.append(Strings.toStringDouble(point.x) + " " + Strings.toStringDouble(point.y));
                    }
                }
                sb.append(")");
            }
            sb.append(")");
            return sb.ToString();
        }
        else return "Polygon Empty";
    }

    /** Create a copy of this object */
    public virtual CoordinatePath copy()
    {
        CoordinatePath path = new CoordinatePath();
        // The crs string is shared by reference, which is harmless because strings are immutable.
        path.crs = crs;
        for (int index = 0; index < parts.size(); index++)
        {
            // Parts are copied through their own copy method, so the new path gets its own part
            // list.
            path.parts.add(parts.get(index).copy());
        }
        return path;
    }

	/** This CoordinatePath may not have a defined crs. When this is the case,
     * search and return the first defined coordinate reference system. Returns 
     * 'null' when no object has a crs... */
    public virtual string findTopLevelCRS()
    {
		// Is a value defined at this level?
        if (crs != null) return crs;
        
		// Check coordinate parts for crs
        for (int index = 0; index < parts.size(); index++)
        {
            // The search order is path, then each part, then each point, and the first non-null
            // crs found is returned.
            if (parts.get(index).crs != null)
            {
                string result = parts.get(index).crs;
                if (result != null) return result;
            }
        }
        
		// Check coordinate points for crs
        for (int index = 0; index < parts.size(); index++)
        {
            CoordinatePart part = parts.get(index);
            for (int pindex = 0; pindex < part.points.size(); pindex++)
            {
                if (part.points.get(pindex).crs != null)
                {
                    string result = part.points.get(pindex).crs;
                    if (result != null) return result;
                }
            }
        }
        
        return null;
    }
}
}
