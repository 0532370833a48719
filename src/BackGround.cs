/*
 * Chooses the background material once at start from the white-mode flag and the game mode, then
 * each frame moves this tile sideways so the background keeps up with the camera. When the camera
 * gets far enough from the tile in the direction of travel, the tile jumps three widths that way.
 * Nothing moves while the player is in the result state.
 */
using UnityEngine;

public class BackGround : MonoBehaviour {

	/// <summary>
	/// Width of one tile in world units. The tile jumps by three times this value.
	/// </summary>
	private float Size_X = 113.6f;

	public GameObject camera_object;
	public Player player;

	public Material normal_material;
	public Material ex_material;
	public Material white_material;
	private MeshRenderer mesh_renderer;

	void Start () {
		this.mesh_renderer = this.GetComponent<MeshRenderer> ();
		// White mode overrides every game mode, and any mode not listed here also falls back to
		// the white material.
		if (!Define.DEFINE_WHITE_MODE_FLG) {
			if (Define.GAME_MODE == Define.DEFINE_NORMAL_MODE) {
				this.mesh_renderer.material = this.normal_material;
			} else if (Define.GAME_MODE == Define.DEFINE_EASY_MODE) {
				this.mesh_renderer.material = this.normal_material;
			} else if (Define.GAME_MODE == Define.DEFINE_EX_MODE) {
				this.mesh_renderer.material = this.ex_material;
			} else {
				this.mesh_renderer.material = this.white_material;
			}
		} else {
			this.mesh_renderer.material = this.white_material;
		}
	
	}
	
	/// <summary>
	/// Moving forward, the tile shifts by +3*113.6 = 340.8 once the camera is more than 56.8 ahead
	/// of it. Moving backward, it shifts by -340.8 once it is more than 170.4 ahead of the camera.
	/// Example: with the tile at x 0, the camera at 60 and the player moving forward, diff is 60
	/// &gt; 56.8, so the tile moves to 340.8.
	/// </summary>
	void Update () 
	{
		float diff = 0;
		
		// While the player is in STATE_RESULT the tiles are not moved at all.
		if (this.player.PlayerState == Player.STATE_RESULT) {
			return;
		}
		
		// 前か後ろか
		if(this.player.GetForwardFlg()){
			
			// カメラとブロックの差分を求める
			diff = this.camera_object.transform.position.x - this.gameObject.transform.position.x;
			// 描画範囲横幅の半分以上の大きさになったら
			if(diff > this.Size_X / 2){
				// 右のスクリーン外にブロックを移動
				this.gameObject.transform.position = 
					new Vector3(this.gameObject.transform.position.x + this.Size_X * 3,
					            this.gameObject.transform.position.y,
					            this.gameObject.transform.position.z);
			}
			
		} else {
			
			// カメラとブロックの差分を求める
			diff = this.gameObject.transform.position.x - this.camera_object.transform.position.x ;
			// 描画範囲横幅の半分以上の大きさになったら
			if(diff > Size_X + Size_X / 2){
				// 左のスクリーン外にブロックを移動
				this.gameObject.transform.position = 
					new Vector3(this.gameObject.transform.position.x - this.Size_X * 3,
					            this.gameObject.transform.position.y,
					            this.gameObject.transform.position.z);
			}
			
		}
	}
}
