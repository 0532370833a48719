/*
 * Runs a one-shot particle effect, parented under the EffectParent object. After 30 fixed steps it
 * stops emission. StateTime keeps counting from 30, so the object is destroyed at step 100, which
 * leaves 70 steps for the live particles to fade.
 */
using UnityEngine;

public class GetSterEffect : MonoBehaviour {
	private const int STATE_START 		= 0;
	private const int STATE_STOP 		= 1;
	public ParticleSystem Effect;
	private int State;
	private int StateTime;
	
	public GameObject EffectParent;
	
	// Use this for initialization
	void Start (){
		Effect = this.gameObject.GetComponent<ParticleSystem>();
		EffectParent = GameObject.Find("EffectParent");
		this.gameObject.transform.parent = EffectParent.transform;
		
	}
	
	// Update is called once per frame
	void FixedUpdate (){
		if(State == STATE_START) {
			if(StateTime < 30) {
				StateTime++;
			} else {
				Effect.Stop();
				State = STATE_STOP;
			}
		}
		if(State == STATE_STOP) {
			if(StateTime < 100) {
				StateTime++;
			} else {
				Destroy(this.gameObject);
			}
		}
	}
}
