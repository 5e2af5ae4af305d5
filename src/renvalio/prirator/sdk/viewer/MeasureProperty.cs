using com.nordenia.lib.lang;
using com.nordenia.tool;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class MeasureProperty
{
	/** Types */
	public static string TYPE = "MP";
	
	/** Variables */
	public string name;
	public string label;
	public string value;
	public string unit;
	
	/** Create a new instance */
	public MeasureProperty(string name,string label,string value,string unit) /* MeasureProperty */
	{
		// All four values are kept as strings, including the value, and are stored without checks.
		this.name = name;
		this.label = label;
		this.value = value;
		this.unit = unit;
	}
	
	/** Returns a human-readable description of this object */
	public override string ToString() /* toString */
	{
		return "[" + "MeasureProperty" + ":" + "name" + "=" + name + "," + "label" + "=" + label + "," + "value" + "=" + value + "," + "unit" + "=" + unit + "]";
	}

}
}
