/*
 * Runs the 3-2-1 countdown. Update lowers a timer from 3 seconds and changes the number text at
 * each whole second. At zero it calls PlayerStart if the player is still waiting, then lowers the
 * signal's alpha and enlarges it.
 */
using UnityEngine;

public class StartSignal : MonoBehaviour {
    TextMesh circle_text;
    public TextMesh num_text;
    public Player player;

    private float time = 3.0f;
    float Alpha = 1.0f;
    float Scale = 1.0f;

    /// <summary>
    /// Last number shown; each change happens only once because the checks compare against this
    /// value.
    /// </summary>
    private int state = 3;

    public SoundManager sound_manager;

	// Use this for initialization
	void Start () {
        circle_text = this.gameObject.GetComponent<TextMesh>();
        num_text.text = "3";
	}
	
	// Update is called once per frame
	void Update () {
        if (time > 0.0f)
        {
            time -= Time.deltaTime;
        }

        // If one frame passes two thresholds, the checks run in order within that frame and end on
        // the lower number.
        if(time <= 2 && state != 2)
        {
            num_text.text = "2";
            state = 2;
        }

        if(time <= 1 && state != 1)
        {
            num_text.text = "1";
            state = 1;
        }

        if (time <= 0 && state != 0)
        {
            num_text.text = "0";
            state = 0;
            // PlayerStart is skipped if the player has already left the start state.
            if(player.PlayerState == Player.STATE_START)
            {
                player.PlayerStart();
            }
            
        }

        if (state == 0)
        {
            if (Alpha >= 0.0f)
            {
                Alpha -= 0.05f;
                Scale += 0.05f;
                //分身２体分のアルファ値を更新させる
                circle_text.renderer.material.color = new Color(circle_text.renderer.material.color.r, circle_text.renderer.material.color.g, circle_text.renderer.material.color.b, Alpha);
                num_text.renderer.material.color = new Color(num_text.renderer.material.color.r, num_text.renderer.material.color.g, num_text.renderer.material.color.b, Alpha);
                gameObject.transform.localScale = new Vector3(Scale, Scale, 1);
				
                // Moving to -1 means this block runs only on the frame the count reaches zero.
                state = -1;
            }
            else
            {
                //分身達を消去する
                Destroy(num_text.gameObject);
                Destroy(gameObject);
            }
        }


	}
}
