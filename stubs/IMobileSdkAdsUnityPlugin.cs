// Stand-in for the i-mobile ads Unity plug-in: it prints its calls; ad views get ids.
using System;

public class IMobileSdkAdsUnityPlugin
{
	public enum AdType
	{
		FLUCT_AD
	}

	public enum AdAlignPosition
	{
		CENTER,
		RIGHT
	}

	public enum AdValignPosition
	{
		TOP
	}

	private static int LastViewId;

	private static void Print(string call)
	{
		Console.WriteLine("i-mobile." + call);
	}

	/// <summary>
	/// The publisher and media ids are ignored and nothing is registered in this stub; the real
	/// plug-in registers the spot with the i-mobile SDK.
	/// </summary>
	public static void registerInline(string publisher_id, string media_id, string spot_id) { Print("registerInline(" + spot_id + ")"); }
	public static void registerFullScreen(string publisher_id, string media_id, string spot_id) { Print("registerFullScreen(" + spot_id + ")"); }
	public static void start(string spot_id) { Print("start(" + spot_id + ")"); }
	public static void addObserver(string game_object_name) { Print("addObserver(" + game_object_name + ")"); }
	public static void show(string spot_id) { Print("show(" + spot_id + ")"); }
	public static void setVisibility(int ad_view_id, bool visible) { Print("setVisibility(" + ad_view_id + ", " + visible + ")"); }

	public static int show(string spot_id, AdType ad_type, AdAlignPosition align, AdValignPosition valign)
	{
		LastViewId++;
		Print("show(" + spot_id + ", " + align + ", " + valign + ") = " + LastViewId);
		return LastViewId;
	}
}
