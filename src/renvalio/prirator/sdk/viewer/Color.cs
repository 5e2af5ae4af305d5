/*
 * Holds a colour as four public int channels with no range checks. It offers factories, a copy and
 * dot-separated text forms.
 */
using com.nordenia.tool;
using com.nordenia.lib.lang;

#pragma warning disable 109

namespace renvalio.prirator.sdk.viewer{
public class Color {
/// <summary>
/// This is the tag Collections matches to build lists and maps of colours.
/// </summary>
public static string TYPE="O";
public int red;
public int green;
public int blue;
public int alpha;
public Color(int red,int green,int blue,int alpha){
	this.red=red;
	this.green=green;
	this.blue=blue;
	this.alpha=alpha;
}
/// <summary>
/// Alpha is fixed at 255, so fromRGB(r,g,b) equals fromRGBA(r,g,b,255).
/// </summary>
public static Color fromRGB(int red,int green,int blue){
return new Color(red,green,blue,255);
}
public static Color fromRGBA(int red,int green,int blue,int alpha){
return new Color(red,green,blue,alpha);
}
public virtual string toStringRGB(){
return Strings.toStringInt(this.red)+"."+Strings.toStringInt(this.green)+"."+Strings.toStringInt(this.blue);
}
public virtual string toStringRGBA(){
return Strings.toStringInt(this.red)+"."+Strings.toStringInt(this.green)+"."+Strings.toStringInt(this.blue)+"."+Strings.toStringInt(this.alpha);
}
/// <summary>
/// Same parts as toStringRGBA, with alpha moved to the front.
/// </summary>
public virtual string toStringARGB(){
return Strings.toStringInt(this.alpha)+"."+Strings.toStringInt(this.red)+"."+Strings.toStringInt(this.green)+"."+Strings.toStringInt(this.blue);
}
/// <summary>
/// The copy is independent: changing its public fields leaves the original unchanged.
/// </summary>
public virtual Color copy(){
return new Color(this.red,this.green,this.blue,this.alpha);
}
public override string ToString(){
return "[Color:r="+Strings.toStringInt(this.red)+",g="+Strings.toStringInt(this.green)+",b="+Strings.toStringInt(this.blue)+",a="+Strings.toStringInt(this.alpha)+"]";
}
}
}
