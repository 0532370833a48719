/*
 * Drags a scroll object vertically between startPositionY and endPositionY, with momentum and an
 * elastic return past either end. Update refreshes the bounds from the optional marker objects and
 * routes mouse down, held and up to the handlers. It then adds accele to the tracked position and
 * writes only the y value back to the scroll object. A press counts only if a camera ray hits
 * hitPlane. When a drag's running total passes 50 pixels, this sends Message_Disable(true) to
 * rootObject, then sends false once the motion stops.
 */
using System;
using UnityEngine;

public class VerticalScroll : MonoBehaviour
{
	private const float RAYCAST_AXIS_DISTANCE = 10000.0f;


	//=========================
	// 公開パラメータ
	//=========================
	
	/** カメラ */
	public Camera cameraObject = null;
	/** 開始y座標値 */
	public float startPositionY = 0.0f;
	/** 終了y座標値 */
	public float endPositionY = 0.0f;
	/** 開始y座標値　Object */
	public GameObject startPositionObject = null;
	/** 終了y座標値 Object */
	public GameObject endPositionObject = null;
	/** ルートObject */
	public GameObject rootObject = null;
	/** デフォルトで終了y座標値 */
	public float initEndPositionY { get { return initEndPositionY_; } }
		
	//=========================
	// プライベートパラメータ
	//=========================

	/** ドラッグ量の合計 */
	private float totalDiff = 0.0f;
	/// <summary>
	/// Set once rootObject has been told to disable. It is cleared when momentum ends or when this
	/// object receives Message_Disable.
	/// </summary>
	private bool lockFlg = false;
	
	
	
	/** スクロール */
	public GameObject scroll = null;
	/** スクロール面 */
	public GameObject hitPlane = null;
	/** スクロール可否 */
	public bool scroll_on = true;
	
	//===================
	// プロテクトメンバ
	//===================
	
	/** ドラック開始時点の座標 */
	protected Vector3 startPosition;
	/**　ドラック一つ前の座標 */
	protected Vector3 prevPosition;
	/** 処理実行エリア内を押しているかどうか */
	protected bool clickDownFlg;
	/**　ドラックした距離 */
	protected float dragDistance;
	
	//====================
	// プライベートメンバ
	//==================== 
	/** 加速度 */
	private float accele;
	/// <summary>
	/// The tracked position of the scroll object. Only its y value is driven here; x and z are
	/// copied from the object each frame.
	/// </summary>
	private Vector3 scrollPosition;
	/**　タップし始めた最後の場所 */
	protected Vector3 justPosition;
	/**　画像が０，０より下回ったのか */
	private bool overFlg;
	
	/** 押せる範囲(Y軸) */
	public float ON_BUTTON_ENABLE_DRAG_DISTANCE = 10.0f;
	
	private float initEndPositionY_;
	
	
	// ================================
	// タッチニアクション設定用
	// ================================
	
	/** 押せるかどうか */
	public  bool disable { get; set; }
	
	/**
	 *　最初の初期化 
	 */
	virtual public  void Awake(){
	}
	
	/**
	 * 値のInit
	 */
	public void Start()
	{
		
		//値の初期化
		this.startPosition = new Vector3();
		this.prevPosition = new Vector3();
		this.scrollPosition = new Vector3();
		scrollPosition = scroll.transform.position;
		accele = 0.0f;
		overFlg = false;
		// Records the end bound as configured, before Update can overwrite it from
		// endPositionObject. initEndPositionY exposes this value.
		initEndPositionY_ = endPositionY;
	}
	
	/**
	 * 毎フレームごとのUpdate
	 */
	public void Update()
	{
		if( null != startPositionObject )
		{
			if( startPositionY != startPositionObject.transform.position.y )
			{
				startPositionY = startPositionObject.transform.position.y;
			}
		}
		
		if( null != endPositionObject )
		{
			if( endPositionY != endPositionObject.transform.position.y )
			{
				endPositionY = endPositionObject.transform.position.y;
			}
		}
		
		// タッチ処理
		if( Input.GetMouseButtonDown( 0 ) )
		{
			this.MouseButtonDown();
		}
		else if( Input.GetMouseButton( 0 ) )
		{
			this.MouseButton();
		}
		else if( Input.GetMouseButtonUp( 0 ) )
		{
			this.MouseButtonUp();
		}
		
		// スクロール座標の計算
		scrollPosition.y += accele;
		
		// While the button is pressed, leaving the bounds only sets overFlg. The pull back starts
		// after release.
		if( clickDownFlg == true ) {
			if( startPositionY > (scrollPosition.y) ) {
				overFlg = true;
			} else if( endPositionY < (scrollPosition.y) ) {
				overFlg = true;
			} else {
				overFlg = false;
			}
		} else {
			if( startPositionY > (scrollPosition.y) ) {
				// When released below the start bound, accele is set each frame to one seventh of
				// the overshoot, aimed toward the bound. For example, 14 units below the start
				// gives +2.
				accele = ( startPositionY - (scrollPosition.y) ) / 7f;
				overFlg = true;
			} else if( endPositionY < (scrollPosition.y) ) {
				// The negative divisor makes the pull point downward. For example, 7 units above
				// the end gives -1.
				accele = ((scrollPosition.y) - endPositionY) / -7f;
				overFlg = true;
			} else {
				overFlg = false;
			}
		}		
		
		if( clickDownFlg == false ){
			// Momentum decays toward zero; below 0.5 it stops, the parent is unlocked and what is
			// left past an end is put back at that end.
			if(accele > 0.5f || accele < -0.5f) {
				// Decay scaled by frame time. At a deltaTime of 1/60, each frame keeps 95% of
				// accele, so 2.0 becomes 1.9.
				accele = accele + (0.0f - accele) * 3.0f * Time.deltaTime;
			} else {
				if( lockFlg == true && null != rootObject ){
					rootObject.SendMessage( "Message_Disable", false );
					lockFlg = false;
					totalDiff = 0;
				}
				accele = 0.0f;
				if( overFlg == true ) {
					// Once momentum is below 0.5, any remaining overshoot is snapped exactly onto
					// the nearer bound.
					scrollPosition.y = Mathf.Clamp( scrollPosition.y , startPositionY , endPositionY );
				}
			}
		}
		
		// Yのみ反映させる
		scrollPosition.x = scroll.transform.position.x;
		scrollPosition.z = scroll.transform.position.z;
		scroll.transform.position = new Vector3( scrollPosition.x , scrollPosition.y , scrollPosition.z );
	}
	
	private void MouseButtonDown()
	{
		if( scroll_on == false ) return;
		
		if( this.disable ) return;
		
		if( null == hitPlane ) return;
		
		dragDistance = 0.0f;
		// The start and previous positions are in screen pixels, so drag distances and the 50
		// threshold are measured in pixels, not world units.
		this.startPosition = this.prevPosition = Input.mousePosition;
		
		// raycastして当たり判定を取る
		Ray ray;
		if( null != cameraObject )
		{
			ray = cameraObject.ScreenPointToRay( Input.mousePosition );
		}
		else
		{
			// Without cameraObject, this falls back to the camera property, which is a Camera on
			// this same object.
			ray = camera.ScreenPointToRay( Input.mousePosition );
		}
		RaycastHit hit;
		// Only a hit on hitPlane's collider within 10000 units arms the drag. A press anywhere
		// else leaves clickDownFlg false, so held movement is ignored.
		if( this.hitPlane.collider.Raycast( ray , out hit , RAYCAST_AXIS_DISTANCE ) )
		{
			clickDownFlg = true; // 処理実行エリア内をクリックした（押した）
			totalDiff = 0;
		}
	}
	
	private void MouseButton()
	{
		if( scroll_on == false ) return;
		
		if( this.disable ) return;
		
		Vector3 mousePosition = Input.mousePosition;
		dragDistance = Mathf.Abs( mousePosition.y - startPosition.y );
		
		if( clickDownFlg == true )
		{
			dragDistance = Mathf.Abs( mousePosition.y - this.startPosition.y );
			float diff = mousePosition.y - prevPosition.y;
			// Velocity is one seventh of this frame's pixel movement. For example, a 21-pixel move
			// gives an accele of 3, and on release that value carries on as momentum.
			accele = diff / 7f;
			totalDiff += diff;
			
			
			// ドラッグ量の合計が50を超えた場合は親をロックする
			if( null != rootObject && lockFlg == false )
			{
				// The test uses the signed running sum, so moving 40 up and then 40 down totals 0
				// and never locks.
				if( 50.0f < totalDiff || -50.0f > totalDiff )
				{
					// This is sent only once per drag, because lockFlg is now set. The matching
					// false message comes from Update when the momentum ends.
					rootObject.SendMessage( "Message_Disable" , true );
					lockFlg = true;
				}
			}
			
			prevPosition = mousePosition;
		}
		
		justPosition = Input.mousePosition;
	}
	
	private void MouseButtonUp()
	{
		// Releasing only clears the press. accele is left as it is, so the content keeps coasting.
		clickDownFlg = false;
	}
	
	public void ResetPosition()
	{
		// Moves the tracked position to the origin and stops the momentum. On the next frame,
		// Update writes a y of 0 to the scroll object and keeps its x and z.
		scrollPosition = new Vector3();
		accele = 0.0f;
	}
	
	private bool checkOnButton()
	{
		// True when the press has moved vertically by less than ON_BUTTON_ENABLE_DRAG_DISTANCE
		// pixels, which is 10 by default.
		return ( ON_BUTTON_ENABLE_DRAG_DISTANCE > dragDistance );
	}
	
	//----------- スクロール停止時off
	
	
	private void Message_Disable( bool _disableFlg )
	{
		
		// Ends any press in progress and sets disable. While disable is set, the down and held
		// handlers return early.
		lockFlg = false;
		
		MouseButtonUp();
		this.disable = _disableFlg;
	}
	
	private void Init()
	{
		this.startPosition = new Vector3();
		this.prevPosition = new Vector3();
		this.scrollPosition = new Vector3();
		// Resets the same way Start does, but leaves initEndPositionY_, totalDiff and lockFlg
		// unchanged.
		scrollPosition = scroll.transform.position;
		accele = 0.0f;
		overFlg = false;
	}
}
