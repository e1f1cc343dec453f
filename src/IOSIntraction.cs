/*
 * Static iOS helpers: CopyToClipboard has an empty body, and GetCountryCode always returns the
 * string "default".
 */
using System.Runtime.InteropServices;
public class IOSIntraction
{
	[DllImport("__Internal")]
	private static extern string _GetCountryCode();	

	public static void CopyToClipboard(string input)
	{
	}
	
	public static string GetCountryCode ()
	{ 
		string local = "default";

        return local;
	}
}
