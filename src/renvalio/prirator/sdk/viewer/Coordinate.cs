/*
 * Holds one point as x, y and z in a CRS given as text, together with a flag that decides whether
 * z counts. It provides 2D and 3D factories, WKT and debug text forms, and a deep-enough copy.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class Coordinate {
public static string TYPE="C";
public string crs;
public double x;
public double y;
public double z;
public bool is3D;
public Coordinate(string crs,double x,double y,double z,bool is3D){
	this.crs=crs;
	this.x=x;
	this.y=y;
	this.z=z;
	this.is3D=is3D;
}
/// <summary>
/// z is set to 0 and is3D to false, so asWKT and ToString leave z out.
/// </summary>
public static Coordinate fromXY(string crs,double x,double y){
return new Coordinate(crs,x,y,0,false);
}
public static Coordinate fromXYZ(string crs,double x,double y,double z){
return new Coordinate(crs,x,y,z,true);
}
public virtual string asWKT(){
// Only is3D chooses the form. A point built through the constructor with is3D false drops any
// nonzero z from the WKT.
if(is3D)return "Point Z ("+Strings.toString(x)+" "+Strings.toString(y)+" "+Strings.toString(z)+")";
else return "Point ("+Strings.toString(x)+" "+Strings.toString(y)+")";
}
public static string join(AList<Coordinate> coordinates){
// A null list gives an empty string, and commas go only between items, never after the last one.
if(coordinates==null)return "";
com.nordenia.lib.lang.StringBuilder result=new com.nordenia.lib.lang.StringBuilder();
for(int i=0;i<coordinates.size();i++){
if(i>0)result.append(",");
result.append(coordinates.get(i));
}
return result.ToString();
}
public virtual Coordinate copy(){
return new Coordinate(this.crs,this.x,this.y,this.z,this.is3D);
}
public override string ToString(){
// double.ToString() follows the current culture, while asWKT formats numbers through
// Strings.toString.
if(this.is3D)return "[Coordinate:crs="+this.crs+",x="+this.x.ToString()+",y="+this.y.ToString()+",z="+this.z.ToString()+"]";
else return "[Coordinate:crs="+this.crs+",x="+this.x.ToString()+",y="+this.y.ToString()+"]";
}
}
}
