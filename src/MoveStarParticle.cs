/*
 * Moves a particle object along a Bezier curve. The curve runs from the object's start point,
 * through two random control offsets, to the StarPosition object. The end point is re-aimed each
 * fixed step so the object follows a moving target. t grows by 0.02 per step, so the flight takes
 * 50 steps. After that, emission stops and the object lingers 1.5 seconds before it is destroyed.
 */
using UnityEngine;

public class MoveStarParticle : MonoBehaviour {

	private Bezier myBezier;
	private float t;
	private GameObject StarPosition;
	public ParticleSystem particle;
	private float life_time = 1.5f;

	// Use this for initialization
	void Start () {
		StarPosition = GameObject.Find("StarPosition");
		gameObject.transform.parent = StarPosition.transform;
		myBezier = new Bezier(gameObject.transform.position, Random.insideUnitCircle * 10.0f, Random.insideUnitCircle * 30.0f, StarPosition.transform.position);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		myBezier.p3 = StarPosition.transform.position;
		Vector3 resultPosition = myBezier.GetPointAtTime(t);

		
		transform.position = resultPosition;
		t+=0.02f;
		
		if (t >= 1f) {
			t = 1f;	//tが0.0 - 1.0でないと補正がかからないので、最後1.0で検知してipを消します。
			if(life_time > 0) {
				if(!particle.isStopped) {
					particle.Stop();
				}
				life_time -= Time.deltaTime;
			} else {
				Destroy(this.gameObject);
			}
		}
	}
}
