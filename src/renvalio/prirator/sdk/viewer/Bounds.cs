using System;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
/// <summary>
/// A bounding box. It is not valid until the first coordinate is added; is3D holds while every
/// added coordinate is 3D.
/// </summary>
public class Bounds {
public static string TYPE="B";
public string crs;
public double minX;
public double minY;
public double minZ;
public double maxX;
public double maxY;
public double maxZ;
public bool is3D;
public bool valid;
public Bounds(string crs){
	this.crs=crs;
	this.is3D=false;
	this.valid=false;
}
/// <summary>
/// Grows the box to hold the coordinate; its crs is not compared.
/// </summary>
public virtual void addCoordinate(Coordinate coordinate){
if(!this.valid){
this.minX=this.maxX=coordinate.x;
this.minY=this.maxY=coordinate.y;
this.minZ=this.maxZ=coordinate.z;
this.is3D=coordinate.is3D;
this.valid=true;
return;
}
this.minX=Math.Min(this.minX,coordinate.x);
this.minY=Math.Min(this.minY,coordinate.y);
this.minZ=Math.Min(this.minZ,coordinate.z);
this.maxX=Math.Max(this.maxX,coordinate.x);
this.maxY=Math.Max(this.maxY,coordinate.y);
this.maxZ=Math.Max(this.maxZ,coordinate.z);
this.is3D=this.is3D&&coordinate.is3D;
}
}
}
