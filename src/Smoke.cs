using UnityEngine;

public class Smoke : MonoBehaviour {

	private ParticleSystem particle;
	// Use this for initialization
	void Start () {
		particle = gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/*****************************
	 * パーティクルを発生させるかどうか
	 * 
	 * *****************************/

	public void StartParticle(bool flg){
		// Play/Stop are only called on a state change, so calling this every frame does not
		// restart emission.
		if(flg){
			if(!particle.isPlaying){
				particle.Play();
			}
		}else{
			if(!particle.isStopped){
				particle.Stop();
			}
		}
	}
}
