using com.nordenia.lib.lang;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class Error : RuntimeException
{
	/** Types */
	public static string TYPE = "E";
	
	/** Variables */
	public string code;
	public string errorMessage;
	
	/** Create a new instance */
	public Error(string code,string message) : base(message) /* Error */
	{
		this.code = code;
		// The message is also kept in its own field so that ToString and callers can read it next
		// to the code.
		this.errorMessage = message;
	}
	
	/** Returns a human-readable description of this object */
	public override string ToString() /* toString */
	{
		return "[" + "Error" + ":" + "code" + "=" + code + "," + "message" + "=" + errorMessage + "]";
	}

}
}
