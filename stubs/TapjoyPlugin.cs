// Stand-in for the Tapjoy Unity plug-in: it prints its calls.
using System;

public class TapjoyPlugin
{
	public static void EnableLogging(bool enable)
	{
		Console.WriteLine("Tapjoy.EnableLogging(" + enable + ")");
	}

	public static void RequestTapjoyConnect(string app_id, string secret_key)
	{
		Console.WriteLine("Tapjoy.RequestTapjoyConnect(" + app_id + ")");
	}
}
