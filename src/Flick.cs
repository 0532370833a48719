/*
 * Detects vertical flicks of the primary mouse button or touch in FixedUpdate, using three states.
 * On press it records the world position, and on release it measures the gesture. If the gesture
 * was long enough, it raises an up or down flag for a single fixed step. CheckFlickUp and
 * CheckFlickDown only read those flags, so callers must poll them during that step, because the
 * next step clears them.
 */
using UnityEngine;

public class Flick : MonoBehaviour
{
	/** 通常状態 */
	private const int STATE_NONE = 0;
	
	/** 指が画面に接している時 */
	private const int STATE_TOUCH = 1;
	
	/** フリック後の処理中 */
	private const int STATE_WAIT = 2;
	
	/** 状態管理 */
	private int State;
	
	/** 指が画面にタッチした場所(WorldPosition) */
	private Vector3 touch_position;
	
	/** 指が画面から離れた場所(WorldPosition) */
	private Vector3 release_position;
	
	/**カメラ　*/
	public Camera camera;
	
	/** Direction管理ボタンを引き外す */
	private bool flick_up_flg;
	private bool flick_down_flg;
	
	void Start(){
		touch_position = Vector3.zero;
		release_position = Vector3.zero;

		
		flick_up_flg = false;
		flick_down_flg = false;
	}
	
	void FixedUpdate(){
		switch (State) {
		case STATE_NONE:
			// A press can start on a frame with no fixed step, so the held button is read.
			if (Input.GetMouseButton (0)) {
				touch_position = camera.ScreenToWorldPoint(Input.mousePosition);
				State = STATE_TOUCH;
			}
			break;
		case STATE_TOUCH:
			if (!Input.GetMouseButton (0)) {
				release_position = camera.ScreenToWorldPoint(Input.mousePosition);
				float dis = Mathf.Sqrt ((touch_position.x - release_position.x ) * (touch_position.x - release_position.x) + (touch_position.y - release_position.y ) * (touch_position.y - release_position.y));		
				float up = release_position.y - touch_position.y;
				float down = touch_position.y - release_position.y;
				// Both the total distance and the vertical change must exceed 3 world units. A
				// mostly sideways swipe of 5 units with a vertical change of 1 passes the distance
				// test but raises neither flag.
				if(dis > 3.0f) {
					if(up > 3.0f) {
						flick_up_flg = true;
					}
					if(down > 3.0f) {
						flick_down_flg = true;
					}
					State = STATE_WAIT;
				} else {
					State = STATE_NONE;
				}
			}
			break;
		case STATE_WAIT :
			flick_up_flg = false;
			flick_down_flg = false;
			State = STATE_NONE;
		break;	
		}
		
	}
	
	public bool CheckFlickUp(){
		
		bool f = false;
		
		if(flick_up_flg){
			f = true;
		}
		
		return f;
	}
	
		
	public bool CheckFlickDown(){
		
		bool f = false;
		
		if(flick_down_flg){
			f = true;
		}
		
		return f;
	}
	
}
