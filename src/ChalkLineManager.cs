/*
 * Turns a press, drag and release into chalk lines. MouseButtonDown anchors the start point and
 * spawns a preview. InTouch recomputes length, angle and midpoint from the cursor, Update applies
 * them to the half-transparent preview, and MouseButtonUp creates the real line if it is long
 * enough and charges the gauge. 1000 world units of length cost one full gauge. touch_flg is set
 * only by MouseButtonDown and gates the other two methods.
 */
using UnityEngine;

public class ChalkLineManager : MonoBehaviour {

	public LineGauge line_gauge;

	public Camera camera;
	public TouchAndMouse touch_and_mouse;
	public ChalkLine chalk_model;
	public bool touch_flg;
	public SoundManager sound_manager;

	private const float LINE_THICKNESS = 1.0f;
	private float Scale;
	private float Angle;
	private GameObject touch_pos_object;
	// 生成中のモデル
	private ChalkLine chalk_prototype;
	/// <summary>
	/// Midpoint of the current stroke, where both the preview and the final line are centred.
	/// </summary>
	private Vector3 CreateModelPos = Vector3.zero;

	void Start () {

	}

	/// <summary>
	/// The preview is drawn 20 units further along z than the final line, which uses the manager's
	/// own z.
	/// </summary>
	void Update () 
	{
		// 生成中のモデルの位置を更新
		if(this.chalk_prototype != null)
		{
			// 拡大　lengthを使って長さを変える
			this.chalk_prototype.transform.localScale = new Vector3(this.Scale,1.0f,1.0f);
			// 位置を中心に変更
			this.chalk_prototype.transform.position = new Vector3(this.CreateModelPos.x,this.CreateModelPos.y,this.gameObject.transform.position.z + 20);
			// 回転
			Quaternion rot = Quaternion.Euler(0.0f, 0.0f, Angle);
			this.chalk_prototype.transform.rotation = rot;
			this.chalk_prototype.sprite.color = 
				new Color(this.chalk_prototype.sprite.color.r,
						  this.chalk_prototype.sprite.color.g,
						  this.chalk_prototype.sprite.color.b,
			              0.5f);

		}
	}

	public void MouseButtonDown()
	{
		// An empty gauge or an active pause refuses the stroke. With touch_flg false, InTouch and
		// MouseButtonUp ignore the rest of it.
		if(this.line_gauge.Point <= 0 || this.touch_and_mouse.pause.PauseFlg) {
			this.touch_flg = false;
			return;
		} else {
			this.touch_flg = true;

			this.Scale = 0;
			Vector3 touch_pos = Input.mousePosition;
			Vector3 worldPos = this.camera.ScreenToWorldPoint(touch_pos); 
			// 座標
			this.touch_pos_object = new GameObject("TouchPosition");
			this.touch_pos_object.transform.position = worldPos;
			this.touch_pos_object.transform.parent = this.touch_and_mouse.transform;
			// touch_pos_object is a temporary GameObject that marks the start point in world
			// space. It is parented to the input object and destroyed on release.
			this.chalk_prototype = (ChalkLine)ChalkLine.Instantiate(this.chalk_model,this.touch_pos_object.transform.position,new Quaternion());
			this.chalk_prototype.transform.parent = this.gameObject.transform;
			this.chalk_prototype.transform.position = this.CreateModelPos;
			this.chalk_prototype.transform.localScale = new Vector3(this.Scale,1.0f,1.0f);
		}
	}

	public void MouseButtonUp()
	{
		// タッチ状態チェック
		if(this.touch_flg) {
			// Strokes of 4 units or less are discarded with no cost. Longer ones cost length/1000
			// of the gauge, so a 250-unit line costs 0.25.
			if(this.Scale > 4){
				this.sound_manager.PlayOneShot(SoundManager.SE_LINE);
				// モデル生成 
				ChalkLine chalk = (ChalkLine)ChalkLine.Instantiate(this.chalk_model,new Vector3(CreateModelPos.x,CreateModelPos.y, this.gameObject.transform.position.z) , new Quaternion());
				// メッシュマネージャの子に生成する
				chalk.transform.parent = this.gameObject.transform;

				// 拡大　lengthを使って長さを変える
				chalk.transform.localScale = new Vector3(this.Scale,1.0f,1.0f);
				
				// 回転
				Quaternion rot = Quaternion.Euler(0.0f, 0.0f, Angle);
				chalk.transform.rotation = rot;
				
				// 紙HP減らす処理
				float shortfall = this.line_gauge.PlusPoint(-Scale/1000);
				// If the gauge would drop below zero, PlusPoint returns the negative shortfall and
				// the line gets only 40% of its normal life.
				if(shortfall != 0)
				{
					chalk.SetLifeTime(0.4f);
				}
			}
			// 仮モデル削除
			Destroy(this.chalk_prototype.gameObject);
			// The start marker and the preview are both removed whether or not a line was made.
			Destroy(this.touch_pos_object.gameObject);
		}
	}


	/// <summary>
	/// Runs while the pointer is held. It measures the 2D distance from the start point to the
	/// cursor, trims it to what the gauge allows, and stores the angle and midpoint for Update and
	/// MouseButtonUp.
	/// </summary>
	public void InTouch()
	{
		// タッチ状態チェック
		if(!this.touch_flg) return;

		// マウスカーソルの座標
		Vector3  screen_pos = this.camera.ScreenToWorldPoint (Input.mousePosition);

		// 長さの計算
		float length = 
			Mathf.Sqrt(
			(this.touch_pos_object.transform.position.x - screen_pos.x) * 
			(this.touch_pos_object.transform.position.x - screen_pos.x) + 
			(this.touch_pos_object.transform.position.y - screen_pos.y) * 
			(this.touch_pos_object.transform.position.y - screen_pos.y));
		
		this.Scale = length;

		// 点のポイント計算
		if(this.line_gauge.CheckPoint(this.Scale / 1000) < 0)
		{
			// CheckPoint returns remaining minus cost, and adding that negative value times 1000
			// trims the length to exactly what is left. Example: with 0.2 left and a length of
			// 300, CheckPoint gives -0.1, so Scale becomes 300 - 100 = 200.
			this.Scale += this.line_gauge.CheckPoint(this.Scale / 1000) * 1000;
		}

		// Shows the pending cost on the sub gauge while dragging.
		this.line_gauge.SetCostPoint(this.Scale / 1000);
		// 角度計算
		Vector3 difference = screen_pos - this.touch_pos_object.transform.position;
		// Vector3.Angle is unsigned, from 0 to 180, so a downward drag is made negative to give a
		// full rotation about z.
		this.Angle = Vector3.Angle (new Vector3 (1, 0, 0),difference);
		
		if (difference.y < 0) {
			this.Angle = -this.Angle;
		}
		
		// The line is placed at the stroke's midpoint and stretched to Scale along its own x axis.
		this.CreateModelPos = this.touch_pos_object.transform.position + difference / 2;
	}
	
	/// <summary>
	/// Puts every child into fast erase mode, so each child needs a ChalkLine. A preview in
	/// progress is also parented here and is erased too.
	/// </summary>
	public void ChalkAllDelete()
	{
		for(int i=0;i<this.gameObject.transform.GetChildCount();i++)
		{
			this.gameObject.transform.GetChild(i).GetComponent<ChalkLine>().EraserDelete();
		}
	}
}
