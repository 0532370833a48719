/*
 * A collectible star. When it touches the player it spawns two effects and destroys itself. Once
 * it is inside the player's magnet area it glides toward the area along a Bezier curve, whose end
 * point follows the area every physics step, and it stops gliding when it leaves the area.
 */
using UnityEngine;

public class BigStar : MonoBehaviour {

	public GetSterEffect get_star_effect;
	public MoveStarParticle move_star_particle;

	void FixedUpdate () 
	{
		
		// t grows by 0.02 per physics step and is clamped at 1, so it reaches the end of its range
		// after 50 steps and stays there.
		if (this.MagnetFlg) 
		{
			myBezier.p3 = this.player_magnet_area.transform.position;
			Vector3 BezierPosition = myBezier.GetPointAtTime(this.t);
			
			gameObject.transform.position = BezierPosition;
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
		
		// The flag check keeps a second entry from restarting the curve while the star is already
		// moving. The curve starts at the current position with two zero middle control points.
		if(collider.gameObject.tag == "PlayerMagnetArea" && !this.MagnetFlg)
		{
			this.MagnetFlg = true;
			this.player_magnet_area = collider.gameObject;
			this.t = 0;
			this.myBezier = new Bezier (this.gameObject.transform.position,Vector2.zero, Vector2.zero, this.player_magnet_area.transform.position);
		}
		
	}
	
	
	/// <summary>
	/// Clearing the flag freezes the star where it is. t and the curve are kept until the next
	/// entry resets them.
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
