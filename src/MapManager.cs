/*
 * Builds an endless level from prefab segments 113.6 units wide. Start chooses a list of resource
 * names by game mode, loads each one from MapParts/ or MapPartsWhite/, and places segment 0 at the
 * parent's position. Update then appends a randomly chosen segment whenever the player reaches the
 * last segment placed. Segments are laid out left to right under EndlessMap, and each one gets the
 * player reference so it can remove itself once the player has passed it.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

	/// <summary>
	/// World width of one segment. Segment n is spawned at the parent's x plus n times this value.
	/// </summary>
	private const float MAP_WIDTH	= 113.6f;
	public GameObject camera_object;	// カメラオブジェクト
	public Player player;				// Playerクラス
	/// <summary>
	/// The segment the player is in: local x divided by the width and truncated toward zero, so x
	/// 250 gives 2.
	/// </summary>
	public int PlayerIndexPosition;		// マップのインデックス　前後判定に使う

	// マップパーツリスト
	private MapParts[] MapPartsList;

	// エンドレスマップの親
	public GameObject EndlessMap;
	/// <summary>
	/// Index of the next segment to place, which is also the number placed so far.
	/// </summary>
	private int EndlessMapIndex;
	
	// リソースパス
	private string[] MapPartsListName = new string[]
	{
		"MapParts0",
		"MapParts1",
		"MapParts2",
		"MapParts3",
		"MapParts4",
		"MapParts5",
		"MapParts6",
		"MapParts7",
		"MapParts8",
		"MapParts9",
		"MapParts10",
		"MapParts11",
		"MapParts12",
		"MapParts13",
		"MapParts14",
		"MapParts15",
		"MapParts16",
		"MapParts17",
		"MapParts18",
		"MapParts19",
		"MapParts20",
		"MapParts21",
		"MapParts22",
		"MapParts23",
		"MapParts24",
		"MapParts25",
		"MapParts26",
		"MapParts27",
		"MapParts28",
		"MapParts29",
		"MapParts30",
		"MapParts31",
		"MapParts32",
		"MapParts33",
		"MapParts34",
		"MapParts35",
		"MapParts36",
		"MapParts37",
		"MapParts38",
		"MapParts39",
		"MapParts40",
		"MapParts41",
		"MapParts42",
		"MapParts43",
		"MapParts44",
		"MapParts45",
		"MapParts46",
		"MapParts47",
		"MapParts48",
		"MapParts49",
		"MapParts50",
		"MapParts51",
		"MapParts52",
		"MapParts53",
		"MapParts54",
		"MapParts55",
		"MapParts56",
		"MapParts57",
		"MapParts58",
		"MapParts59",
		"MapParts60",
		"MapParts61",
		"MapParts62",
		"MapParts63",
		"MapParts64",
		"MapParts65",
		"MapParts66",
		"MapParts67",
		"MapParts68",
		"MapParts69",
		"MapParts70",
		"MapParts71",
		"MapParts72",
		"MapParts73",
		"MapParts74",
		"MapParts75",
		"MapParts76",
		"MapParts77",
		"MapParts78",
		"MapParts79",
		"MapParts80",
		"MapParts81",
		"MapParts82",
		"MapParts83",
		"MapParts84",
		"MapParts85",
		"MapParts86",
		"MapParts87",
		"MapParts88",
		"MapParts89",
		"MapParts90",
		"MapParts91",
		"MapParts92",
		"MapParts93",
		"MapParts94",
		"MapParts95"
	};
	
	
	/// <summary>
	/// Name list for EX mode. As with every list, index 0 is used only for the first segment.
	/// </summary>
	private string[] MapPartsListExName = new string[]
	{
		"MapParts0",
		"MapParts1",
		"MapParts2",
		"MapParts3",
		"MapParts4",
		"MapParts5",
		"MapParts6",
		"MapParts7",
		"MapParts8",
		"MapParts9",
		"MapParts10",
		"MapParts12",
		"MapParts14",
		"MapParts16",
		"MapParts17",
		"MapParts18",
		"MapParts22",
		"MapParts30",
		"MapParts31",
		"MapParts36",
		"MapParts44",
		"MapParts45",
		"MapParts46",
		"MapParts47",
		"MapParts49",
		"MapParts50",
		"MapParts52",
		"MapParts53",
		"MapParts54",
		"MapParts55",
		"MapParts56",
		"MapParts57",
		"MapParts63"
	};
	
	/// <summary>
	/// Name list for easy mode.
	/// </summary>
	private string[] MapPartsListEasyName = new string[]
	{
		"MapParts0",
		"MapParts1",
		"MapParts2",
		"MapParts3",
		"MapParts4",
		"MapParts5",
		"MapParts6",
		"MapParts9",
		"MapParts12",
		"MapParts13",
		"MapParts14",
		"MapParts15",
		"MapParts16",
		"MapParts17",
		"MapParts18",
		"MapParts22",
		"MapParts23",
		"MapParts24",
		"MapParts34",
		"MapParts36",
		"MapParts40",
		"MapParts41",
		"MapParts46",
		"MapParts47",
		"MapParts48",
		"MapParts49",
		"MapParts50",
		"MapParts51",
		"MapParts52",
		"MapParts53",
		"MapParts55",
		"MapParts56",
		"MapParts59",
		"MapParts60",
		"MapParts63",
		"MapParts70",
		"MapParts76"
	};
	
	/// <summary>
	/// White mode only changes the folder. The same names are loaded from whichever folder is
	/// chosen, and an unlisted mode uses the full list, like normal mode.
	/// </summary>
	void Start () 
	{
		string path = "";
		if (Define.DEFINE_WHITE_MODE_FLG) {
			path = "MapPartsWhite/";
		} else {
			path = "MapParts/";
		}

		if (Define.GAME_MODE == Define.DEFINE_NORMAL_MODE) {
			// マップパーツを読み込み
			this.MapPartsList = new MapParts[MapPartsListName.Length];
			for(int i=0;i<this.MapPartsList.Length;i++){
				// Resources.Load returns null for a name it cannot find. That entry fails only
				// when CreateEndlessMap picks its index.
				this.MapPartsList[i] = (MapParts)Resources.Load(path + MapPartsListName[i], typeof(MapParts));
			}
		} else if (Define.GAME_MODE == Define.DEFINE_EASY_MODE) {
			// 超簡単
			this.MapPartsList = new MapParts[MapPartsListEasyName.Length];
			for(int i=0;i<this.MapPartsList.Length;i++){
				this.MapPartsList[i] = (MapParts)Resources.Load(path + MapPartsListEasyName[i], typeof(MapParts));
			}
		} else if (Define.GAME_MODE == Define.DEFINE_EX_MODE) {
			// 超超難しい
			this.MapPartsList = new MapParts[MapPartsListExName.Length];
			for(int i=0;i<this.MapPartsList.Length;i++){
				this.MapPartsList[i] = (MapParts)Resources.Load(path + MapPartsListExName[i], typeof(MapParts));
			}
		} else {
			// マップパーツを読み込み
			this.MapPartsList = new MapParts[MapPartsListName.Length];
			for(int i=0;i<this.MapPartsList.Length;i++){
				this.MapPartsList[i] = (MapParts)Resources.Load(path + MapPartsListName[i], typeof(MapParts));
			}
		}

		// とりあえず最初のマップを生成
		this.CreateEndlessMap(0);

		// Plays the start countdown sound through the player's SoundManager once the first segment
		// is in place.
		this.player.sound_manager.PlayOneShot(SoundManager.SE_START_COUNT);
	}
	
	/// <summary>
	/// Keeps the map one segment ahead of the player. With the player at x 0, the first Update sees
	/// 1-1 &lt;= 0 and adds segment 1; segment 2 is added once the player's x reaches 113.6, and so
	/// on, with at most one segment per frame. Random.Range with int bounds excludes the upper
	/// bound, so kinds 1 to Length-1 are chosen and segment 0 is never repeated.
	/// </summary>
	void Update () 
	{
		// プレイヤーの位置を計算 プレイヤーのインデックスがエンドレスマップのインデックスと一緒になった時
		this.PlayerIndexPosition = (int)(this.player.transform.localPosition.x / MAP_WIDTH);
		
		// エンドレスマップの生成位置と重なったら生成
		if(this.EndlessMapIndex - 1 <= this.PlayerIndexPosition)
		{
			// ランダムで取ってきた数でマップ生成
			this.CreateEndlessMap(Random.Range(1, this.MapPartsList.Length));
		}
		
	}
	
	// エンドレスマップ生成メソッド
	private void CreateEndlessMap(int kind)
	{
		// 親オブジェクトの座標を取ってくる
		Vector3 map_position = this.EndlessMap.transform.position;

		// Xを移動
		map_position.x += MAP_WIDTH * this.EndlessMapIndex;

		// 生成して格納
		MapParts map_parts = (MapParts)MapParts.Instantiate(this.MapPartsList[kind], map_position, new Quaternion());
		// Each segment is placed at the parent's position shifted by width times the current
		// index, keeping y and z. It needs the player reference to decide when to destroy itself.
		map_parts.player = player;
		
		// 親子関係を結ぶ
		map_parts.transform.parent = this.EndlessMap.transform;
		
		// インデックスを上げる
		this.EndlessMapIndex ++ ;
		
	}

}
