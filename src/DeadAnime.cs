/*
 * Shows the character's death pose: Start picks the dash sprite for the active colour and
 * character flags, saves the run's farthest x position outside Hell mode, and then throws the
 * sprite upward.
 */
using UnityEngine;

public class DeadAnime : MonoBehaviour {
    Rigidbody rigidbody;
    tk2dSprite Sprite;

    void Start()
    {
        Sprite = this.gameObject.GetComponent<tk2dSprite>();

        // The droid flag is checked before the keseran flag, so if both are set, the droid sprite
        // wins.
        if (Define.DEFINE_WHITE_MODE_FLG)
        {
            if(Define.DEFINE_DROID_MODE_FLG)
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1_white");
            }
            else if (Define.DEFINE_KESERAN_MODE_FLG)
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("keseran_dash_white");
                this.gameObject.transform.localScale = Vector3.one * 0.6f;
            }
            else
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("player_dash1_white");
            }
        }else
        {
            if(Define.DEFINE_DROID_MODE_FLG)
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("droid_dash1");
            }
            else if (Define.DEFINE_KESERAN_MODE_FLG)
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("keseran_dash");
                this.gameObject.transform.localScale = Vector3.one * 0.6f;
            }
            else
            {
                Sprite.spriteId = Sprite.GetSpriteIdByName("player_dash1");
            }
        }

        if (Define.GAME_MODE != (int)GAME_MODE.Hell)
        {
            // With the -100 default, the first death on a device stores its x whenever x is above
            // -100; after that, only a farther position replaces the record.
            if (PlayerPrefs.GetFloat("LongestRecord", -100) < this.gameObject.transform.position.x)
            {
                PlayerPrefs.SetFloat("LongestRecord", this.gameObject.transform.position.x);
            }
        }

		rigidbody = this.gameObject.GetComponent<Rigidbody>();
		// VelocityChange ignores mass, so the body gains 70 of upward speed at once.
		rigidbody.AddForce(Vector3.up*70,ForceMode.VelocityChange);
    }
}
