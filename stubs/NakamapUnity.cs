// Stand-in for the Lobi (Nakamap) Unity plug-in: it prints its calls; Lobi is never ready here.
using System;

public class NakamapUnity
{
	private static void Print(string call)
	{
		Console.WriteLine("Lobi." + call);
	}

	/// <summary>
	/// Always false in this stub; the real plug-in reports whether Lobi has finished setting up.
	/// </summary>
	public static bool NakamapIsReady() { return false; }
	public static void NakamapSetClientId(string client_id) { Print("NakamapSetClientId(" + client_id + ")"); }
	public static void NakamapSetAccountBaseName(string base_name) { Print("NakamapSetAccountBaseName(" + base_name + ")"); }
	public static void NakamapRegisterUnreadObserver(string game_object_name, string callback, bool only_new) { Print("NakamapRegisterUnreadObserver(" + callback + ")"); }
	public static void NakamapRegisterChatViewCloseObserver(string game_object_name, string callback) { Print("NakamapRegisterChatViewCloseObserver(" + callback + ")"); }
	public static void NakamapRegisterJumpObserver(string game_object_name, string callback) { Print("NakamapRegisterJumpObserver(" + callback + ")"); }
	public static void NakamapGetJumpObserverMessage() { Print("NakamapGetJumpObserverMessage()"); }
	public static void NakamapChatView() { Print("NakamapChatView()"); }
	public static void NakamapOpenRankingEntries(string ranking_id) { Print("NakamapOpenRankingEntries(" + ranking_id + ")"); }
}
