/*
 * Pops up a frame over a backdrop at scene start, scaling it from zero to full size in 0.2 s.
 * Close is ignored until 0.5 s after the pop begins, when FIRST_PLAY is cleared. Click opens a
 * store page, then closes the frame.
 */
using UnityEngine;
using System.Collections;

public class TitleAd : MonoBehaviour {

	public static bool	FIRST_PLAY = true;

	public GameObject	frame;
	public GameObject	frameBack;
	private bool		closeOkFlg	= false;

	public void Start() {
		frame.SetActive(false);
		frameBack.SetActive(false);
		Pop ();
	}
		
	public void Pop() {
		StartCoroutine("Fase1");
	}
		
	IEnumerator Fase1() {
		frame.transform.localScale = new Vector3(0, 0, 1);
		frame.SetActive(true);
		frameBack.SetActive(true);
		iTween.ScaleTo(frame, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		frameBack.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		closeOkFlg = true;
		FIRST_PLAY = false;
	}

	public void Close() {
		if ( closeOkFlg ) {
			StartCoroutine("Fase2");
		}
	}
		
	IEnumerator Fase2() {
		iTween.ScaleTo(frame, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easetype", iTween.EaseType.linear));
		// Waits 0.1 s longer than the 0.2 s shrink before hiding both objects.
		yield return new WaitForSeconds(0.3f);
		frame.SetActive(false);
		frameBack.SetActive(false);
	}

	public void Click() {
		Application.OpenURL ("market://details?id=com.lormerio.chalkdashdx");
		Close ();
	}

}
