/*
 * Holds an ordered list of coordinates with an optional shared CRS. It provides a bounds
 * computation, a two-point factory, a deep copy and a search for the CRS in use.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class CoordinatePart {
public static string TYPE="CL";
public string crs;
public AList<Coordinate> points;
public CoordinatePart(){
	this.crs=null;
	this.points=new AList<Coordinate>(Coordinate.TYPE);
}
public virtual Bounds getBounds(){
// The bounds start from the part's own crs, which may be null, and each point is then added in
// order.
Bounds bounds=new Bounds(this.crs);
for(int i=0;i<this.points.size();i++){
bounds.addCoordinate(points.get(i));
}
return bounds;
}
public static CoordinatePart createLine(Coordinate point0,Coordinate point1){
CoordinatePart result=new CoordinatePart();
// The crs comes from point0 only, the points are stored without copying, and a null point0 throws.
result.crs=point0.crs;
result.points.add(point0);
result.points.add(point1);
return result;
}
public virtual CoordinatePart copy(){
CoordinatePart result=new CoordinatePart();
result.crs=this.crs;
for(int i=0;i<this.points.size();i++){
// Each point is copied, so editing the copy leaves the original part's points untouched.
result.points.add(this.points.get(i).copy());
}
return result;
}
public virtual string findTopLevelCRS(){
if(this.crs!=null)return this.crs;
// When the part has no crs, the first point with a non-null crs supplies it. If no point has one,
// the result is null.
for(int i=0;i<this.points.size();i++){
if(this.points.get(i).crs!=null){
string crs=this.points.get(i).crs;
if(crs!=null)return crs;
}
}
return null;
}
public override string ToString(){
return "[CoordinatePart:crs="+this.crs+",pointCount="+Strings.toString(this.points.size())+"]";
}
}
}
