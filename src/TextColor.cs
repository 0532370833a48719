using UnityEngine;

/// <summary>
/// 文字の色を変えるクラス
/// </summary>
public class TextColor : MonoBehaviour
{
	private TextMesh text_mesh;		//テキストメッシュ
	public Color color;				//カラー

	//初期化
	void Start ()
	{
		text_mesh = gameObject.GetComponent<TextMesh>();
		// Applies the color to the material once at start, which affects every renderer that
		// shares this material.
		text_mesh.renderer.material.color = color;
	}

	//更新
	void Update ()
	{
	}
}
