// The example host: it does the engine's part that a scene file and the phone would do, feeding commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	private const float PLAYER_RADIUS = 4.0f;		// 触れているとみなす距離
	private const float MAGNET_RADIUS = 30.0f;

	// タグごとのアイテムのプレハブ（GameSceneが作る）
	public static readonly Dictionary<string, GameObject> Items = new Dictionary<string, GameObject>();

	private class Contact
	{
		public GameObject item;
		public GameObject other;
		public bool Trigger;
		public float Radius;
	}

	private static readonly List<Contact> Contacts = new List<Contact>();
	private static readonly List<GameObject> Watched = new List<GameObject>();

	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start(args.Length > 0 ? args[0] : "Title");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	// Registers the scenes and loads the first one.
	public static void Start(string scene_name)
	{
		Contacts.Clear();
		Watched.Clear();
		Scenes.Register();
		Engine.AfterPhysics = ReportContacts;
		Engine.LoadScene(scene_name);
	}

	public static void Run(string line)
	{
		int comment = line.IndexOf('#');
		string[] words = (comment < 0 ? line : line.Substring(0, comment)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
		case "frames":
			for (int i = int.Parse(words[1]); i > 0 && !Engine.QuitRequested; i--)
			{
				Engine.Frame();
			}
			break;
		case "click":
			Click(words[1]);
			break;
		case "press":
			Engine.Press(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "move":
			Engine.Move(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "release":
			Engine.Release();
			break;
		case "key":
			Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			break;
		case "touch":
			Touch(words[1]);
			break;
		case "enter":
			Enter(words[1], float.Parse(words[2]), float.Parse(words[3]));
			break;
		case "show":
			Show(words.Length > 1 ? words[1] : string.Empty);
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	// A button press: the method is called on the active objects that have it.
	private static void Click(string method_name)
	{
		foreach (GameObject target in Engine.SceneObjects.Where(game_object => game_object.activeInHierarchy).ToList())
		{
			target.SendMessage(method_name);
		}
	}

	private static GameObject Tagged(string tag)
	{
		return Engine.SceneObjects.FirstOrDefault(game_object => game_object.tag == tag && game_object.activeInHierarchy);
	}

	// An item of that tag placed at the player touches it; "Line" is the newest chalk line.
	private static void Touch(string tag)
	{
		GameObject player = Tagged(Define.DEFINE_TAG_PLAYER);
		if (player == null)
		{
			Console.WriteLine("no player to touch");
			return;
		}
		if (tag == Define.DEFINE_TAG_LINE)
		{
			GameObject line = Engine.SceneObjects.LastOrDefault(game_object => game_object.GetComponent<ChalkLine>() != null);
			if (line != null)
			{
				Report(line, player, false, "Enter");
			}
			return;
		}
		GameObject item = (GameObject)Object.Instantiate(Items[tag], player.transform.position, Quaternion.identity);
		Watched.Add(item);
		Begin(item, player, PLAYER_RADIUS);
	}

	// An item placed at the player plus (dx, dy) enters the magnet area, when the area is out.
	private static void Enter(string tag, float dx, float dy)
	{
		GameObject player = Tagged(Define.DEFINE_TAG_PLAYER);
		if (player == null)
		{
			Console.WriteLine("no player");
			return;
		}
		GameObject item = (GameObject)Object.Instantiate(Items[tag], player.transform.position + new Vector3(dx, dy, 0), Quaternion.identity);
		Watched.Add(item);
		GameObject area = Tagged(Define.DEFINE_TAG_PLAYER_MAGNET_AREA);
		if (area != null)
		{
			Begin(item, area, Mathf.Max(MAGNET_RADIUS, Distance(item, area)));
		}
	}

	private static float Distance(GameObject a, GameObject b)
	{
		Vector3 difference = a.transform.position - b.transform.position;
		difference.z = 0;
		return difference.magnitude;
	}

	private static void Begin(GameObject item, GameObject other, float radius)
	{
		Contact contact = new Contact { item = item, other = other, Trigger = item.tag != Define.DEFINE_TAG_NEEDLE, Radius = radius };
		Contacts.Add(contact);
		Report(item, other, contact.Trigger, "Enter");
	}

	// Both sides hear of the contact, as the engine tells them.
	private static void Report(GameObject item, GameObject other, bool trigger, string phase)
	{
		if (trigger)
		{
			item.SendMessage("OnTrigger" + phase, other.GetComponent<Collider>());
			other.SendMessage("OnTrigger" + phase, item.GetComponent<Collider>());
		}
		else
		{
			item.SendMessage("OnCollision" + phase, new Collision(other));
			other.SendMessage("OnCollision" + phase, new Collision(item));
		}
	}

	// After each physics step: contacts go on while the two stay close, and a watched item that reaches the player touches it.
	private static void ReportContacts()
	{
		foreach (Contact contact in Contacts.ToArray())
		{
			if (contact.item == null || contact.other == null || !contact.item.activeInHierarchy || !contact.other.activeInHierarchy)
			{
				Contacts.Remove(contact);
			}
			else if (Distance(contact.item, contact.other) <= contact.Radius)
			{
				Report(contact.item, contact.other, contact.Trigger, "Stay");
			}
			else
			{
				Contacts.Remove(contact);
				Report(contact.item, contact.other, contact.Trigger, "Exit");
			}
		}
		GameObject player = Tagged(Define.DEFINE_TAG_PLAYER);
		Watched.RemoveAll(item => item == null);
		foreach (GameObject item in Watched.ToArray())
		{
			if (player != null && item.activeInHierarchy && Distance(item, player) <= PLAYER_RADIUS && !Contacts.Any(contact => contact.item == item && contact.other == player))
			{
				Begin(item, player, PLAYER_RADIUS);
			}
		}
	}

	// Each active object whose name holds the text: name, position, scale, its text, sprite name and colour.
	private static void Show(string text)
	{
		foreach (GameObject game_object in Engine.SceneObjects.ToList())
		{
			if (!game_object.activeInHierarchy || !game_object.name.Contains(text))
			{
				continue;
			}
			Vector3 scale = game_object.transform.localScale;
			string line = game_object.name + " " + game_object.transform.position + string.Format(" scale ({0:F2}, {1:F2}, {2:F2})", scale.x, scale.y, scale.z);
			TextMesh text_mesh = game_object.GetComponent<TextMesh>();
			tk2dTextMesh tk2d_text = game_object.GetComponent<tk2dTextMesh>();
			tk2dSprite sprite = game_object.GetComponent<tk2dSprite>();
			if (text_mesh != null)
			{
				line += " text \"" + text_mesh.text + "\" colour " + text_mesh.renderer.material.color;
			}
			if (tk2d_text != null)
			{
				line += " text \"" + tk2d_text.CommittedText + "\" colour " + tk2d_text.color;
			}
			if (sprite != null)
			{
				line += " sprite " + sprite.SpriteName + " colour " + sprite.color;
			}
			Console.WriteLine(line);
		}
	}
}
