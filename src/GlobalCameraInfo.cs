/*
 * Stores the screen size once. Any later SetInit call is ignored, because screenInitFlg stays true
 * for the rest of the run.
 */
using UnityEngine;

public class GlobalCameraInfo : MonoBehaviour
{
	// ====== プロパティ ======

	public static int screenWidth = 0;
	public static int screenHeight;
	public static bool screenInitFlg;


	public static void SetInit(int _width,int _height){

		if(screenInitFlg) return;

		screenWidth  = _width;
		screenHeight = _height;
		screenInitFlg = true;
	}
}
