/*
 * A collectible star. Touching the player spawns two effects and removes it. Entering the player's
 * magnet area pulls it along a Bezier curve whose end follows the area every physics step until
 * the star leaves.
 */
using UnityEngine;

public class Star : MonoBehaviour {

	public GetSterEffect get_star_effect;
	public MoveStarParticle move_star_particle;
	
	void FixedUpdate () 
	{
		
		if (this.MagnetFlg) 
		{
			myBezier.p3 = this.player_magnet_area.transform.position;
			Vector3 BezierPosition = myBezier.GetPointAtTime(this.t);
			
			gameObject.transform.position = BezierPosition;
			// Moves 2% along the curve each physics step, so t reaches 1 after 50 steps and then
			// stays at 1.
			this.t += 0.02F;
			if(this.t >= 1){this.t = 1;}
		}
	}
	
	// オブジェクトに衝突した時の処理
	void OnTriggerEnter(Collider collider){
		
		// プレイヤー
		if(collider.gameObject.tag == "Player")
		{
			// エフェクト
			MoveStarParticle move_star_particle_instance = (MoveStarParticle)MoveStarParticle.Instantiate(this.move_star_particle, this.gameObject.transform.position, this.move_star_particle.transform.rotation); 
			GetSterEffect.Instantiate(this.get_star_effect, this.gameObject.transform.position, this.get_star_effect.transform.rotation);
			// 削除する
			Destroy(this.gameObject);
		}

		// Only the first entry builds the curve, starting from the current position with zeroed
		// inner control points. Entering again after leaving restarts at t 0 from wherever the
		// star stopped.
		if(collider.gameObject.tag == "PlayerMagnetArea" && !this.MagnetFlg)
		{
			this.MagnetFlg = true;
			this.player_magnet_area = collider.gameObject;
			this.t = 0;
			this.myBezier = new Bezier (this.gameObject.transform.position,Vector2.zero, Vector2.zero, this.player_magnet_area.transform.position);
		}
		
	}
	
	
	/// <summary>
	/// Leaving the area stops the star in place.
	/// </summary>
	void OnTriggerExit(Collider collider)
	{
		// マグネットエリアから出たフラグ
		if(collider.gameObject.tag == "PlayerMagnetArea")
		{
			this.MagnetFlg = false;
		}
	}
	
	// ベジエ曲線移動用
	GameObject player_magnet_area;
	private bool MagnetFlg;
	private Bezier myBezier;
	private float t;

}
