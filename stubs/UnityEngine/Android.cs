// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject) and the Java side it reaches: the game's activity, the DirectTap wrapper (no ads to show) and GameFeat.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string ClassName;

		internal AndroidJavaObject(string class_name)
		{
			this.ClassName = class_name;
		}

		public void Call(string method_name, params object[] args)
		{
			this.Invoke(method_name, args);
		}

		public T Call<T>(string method_name, params object[] args)
		{
			object result = this.Invoke(method_name, args);
			return result == null ? default(T) : (T)result;
		}

		public override string ToString()
		{
			return this.ClassName;
		}

		internal virtual object Invoke(string method_name, object[] args)
		{
			Console.WriteLine(this.ClassName + "." + method_name + "(" + string.Join(", ", args) + ")");
			return null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string class_name) : base(class_name)
		{
		}

		public T GetStatic<T>(string field_name)
		{
			return (T)(object)(field_name == "currentActivity" ? new GameActivity() : null);
		}

		public void CallStatic(string method_name, params object[] args)
		{
			if (this.ClassName == "com.directtap.UnityWrapper")
			{
				DirectTapWrapper.Call(method_name, args);
			}
			else
			{
				this.Invoke(method_name, args);
			}
		}
	}

	// The game's activity: it prints what it is asked; the world ranking comes from the game server's stand-in, a text file of "score name" lines named by WORLD_RANKING_FILE.
	internal class GameActivity : AndroidJavaObject
	{
		internal static string RankingData;

		internal GameActivity() : base("activity")
		{
		}

		internal override object Invoke(string method_name, object[] args)
		{
			switch (method_name)
			{
			case "CallStartRanking":
				base.Invoke(method_name, args);
				RankingData = ReadRanking((int)args[0]);
				return null;
			case "GetAccessFlg":
				// The file is read at once, so no access is ever still running.
				return false;
			case "GetRankingData":
				return RankingData;
			default:
				return base.Invoke(method_name, args);
			}
		}

		// Best first, n kept, joined by commas as the server sends them; null when nothing was read.
		private static string ReadRanking(int count)
		{
			string path = Environment.GetEnvironmentVariable("WORLD_RANKING_FILE");
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return null;
			}
			IEnumerable<string> lines = File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line.Contains(' '));
			List<string> best = lines.OrderByDescending(line => long.Parse(line.Split(' ')[0])).Take(count).ToList();
			return best.Count == 0 ? null : string.Join(",", best);
		}
	}

	// The DirectTap Java wrapper: it prints each call and, having no ads, answers a show with a listener by sending the "not loaded" cause (3) to the handler object.
	internal static class DirectTapWrapper
	{
		private static string HandlerName;

		internal static void Call(string method_name, object[] args)
		{
			Console.WriteLine("DirectTap." + method_name + "(" + string.Join(", ", args) + ")");
			if (method_name == "setHandlerName")
			{
				HandlerName = (string)args[0];
			}
			else if ((method_name == "showFullScreen" || method_name == "showFinishScreen") && (bool)args[0])
			{
				GameObject handler = GameObject.Find(HandlerName);
				if (handler != null)
				{
					string listener = method_name == "showFullScreen" ? "DirectTapListenerOnShowNotPossible" : "DirectTapListenerOnShowNotPossibleOnFinish";
					handler.SendMessage(listener, "3");
				}
			}
		}
	}
}
