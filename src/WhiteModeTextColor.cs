using UnityEngine;

public class WhiteModeTextColor : MonoBehaviour {
	private TextMesh text_mesh;
	public Color normal_color = new Color(1f,1f,1f,1f);
	public Color white_color = new Color(0,0,0,1f);
	// Use this for initialization
	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();
		// Read once in Start, so toggling the flag later does not recolour existing text.
		if(!Define.DEFINE_WHITE_MODE_FLG){
			text_mesh.renderer.material.color = normal_color;
		}else{
			text_mesh.renderer.material.color = white_color;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
