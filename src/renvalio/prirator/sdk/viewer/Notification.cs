using com.nordenia.lib.lang;

namespace renvalio.prirator.sdk.viewer
{
/**
 * The map "3D Map API" for the PriraTor SDK. For an explanation of
 * the general purpose and use of these objects, see general documentation for
 * the PriraTor SDK.
 */
public class Notification
{
	/** Types */
	public static string TYPE = "NO";
	
	/** Variables */
	public string type;
	public string code;
	public string message;
	
	/** Create a new instance */
	public Notification(string type, string code, string message) /* Notification */
	{
		// All three fields are stored as given and are not checked.
		this.type = type;
		this.code = code;
		this.message = message;
	}
}
}
