/*
 * Drives the player ball. Start picks sprite frames, constraints and size for the selected
 * character. Each fixed step then measures distance and speed, updates the texts, smoke and
 * animation rate, counts down magnet and invincibility, and pulls the ball onto a boarded cannon.
 * Trigger contacts with tagged objects board cannons, add score, fill the chalk gauge, speed the
 * ball up or start the magnet, while needle contacts call Dead unless the ball is invincible.
 * PlayerState goes from STATE_START to STATE_NORMAL in PlayerStart and to STATE_RESULT in Dead,
 * and other scripts read it along with CannonFlg, DancingFlg and Distance.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public const int STATE_START = 0;  //開始中
    public const int STATE_NORMAL = 1; //通常
    public const int STATE_RESULT = 2; //リザルト

    /// <summary>
    /// Position from the previous fixed step; the speed reading is the x change measured against
    /// it.
    /// </summary>
    private Vector3 OldPosition = Vector3.zero;
    private bool ForwardFlg = true;
    /// <summary>
    /// Magnet duration in seconds, compared against MagnetTime as it counts up.
    /// </summary>
    private const int MAGNET_TIME = 10;

    public TextMesh speed_display;//スピード表示テキスト

    tk2dAnimatedSprite image_anime;  //表示アニメ
    tk2dSprite image_sprite; //表示アニメ

    /// <summary>
    /// Signed x speed from the last fixed step; a negative value means the ball is moving backward.
    /// </summary>
    private float Speed;
    public int PlayerState = STATE_START; //プレイヤーの現在の状態
    public GameOverMessage gameover_message;

    private Rigidbody  rigidbody; //ボディ
    private MeshRenderer mesh; //見た目
    private SphereCollider sphere_collider; //当たり判定

    public Score score;
    public Result result;
    public Smoke  smoke;
    public ChalkLineManager chalk_line_manager;

    public TextMesh distance_text;
    private float distance;
    /// <summary>
    /// Largest distance reached, so the display never goes down when the ball moves back.
    /// </summary>
    public float distance_max;
    public GameObject PlayerObject; //プレイヤーの実物
    public DeadAnime dead_anime;
    /// <summary>
    /// distance_max divided by ten, shown as whole meters and read by the scroll speed logic.
    /// </summary>
    public float Distance;
    public PlayerTracking player_magnet_area;
    private float MagnetTime;
    private bool MagnetFlg = false;

    private float InvincibleTime;
    private bool InvincibleFlg = false;
    public ParticleSystem InvincibleEffect;

    /// <summary>
    /// Largest signed speed seen, truncated to int.
    /// </summary>
    public int max_speed = 0;

    public SoundManager sound_manager;

    public CannonInfo cannon_info;
    public Cannon UseCannon;
       
    public bool CannonFlg;

    public bool DancingFlg;


	// Use this for initialization
	void Start () {
        //各オブジェクトの初期化処理をする
        rigidbody = this.gameObject.GetComponent<Rigidbody>();
        mesh  = this.gameObject.GetComponent<MeshRenderer>();
        sphere_collider = this.gameObject.GetComponent<SphereCollider>();
        image_anime = this.gameObject.GetComponent<tk2dAnimatedSprite>();
        image_sprite = this.gameObject.GetComponent<tk2dSprite>();

        // Each branch fills the first four frames of the current clip, so the clip needs at least
        // four; the 1-2-3-2 order gives a looping stride.
        if (Define.DEFINE_WHITE_MODE_FLG)
        {
            if(Define.DEFINE_DROID_MODE_FLG)
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("droid_dash1_white");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("droid_dash2_white");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("droid_dash3_white");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("droid_dash2_white");
                rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
            }
            else if (Define.DEFINE_KESERAN_MODE_FLG)
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("keseran_dash_white");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("keseran_dash_white");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("keseran_dash_white");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("keseran_dash_white");
                // Z rotation is left free only in this mode, so the torque added in PlayerStart
                // can spin the ball.
                this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
                // Collider radius scales with the transform, so 55 at scale 0.06 gives about 3.3
                // world units if no parent is scaled.
                this.gameObject.transform.localScale = Vector3.one * 0.06f;
                SphereCollider sphere = GetComponent<SphereCollider>();
                sphere.radius = 55;
            }
            else
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("player_dash1_white");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("player_dash2_white");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("player_dash3_white");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("player_dash2_white");
                rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
            }
        }else
        {
            if(Define.DEFINE_DROID_MODE_FLG)
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("droid_dash1");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("droid_dash2");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("droid_dash3");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("droid_dash2");
                rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
            }
            else if (Define.DEFINE_KESERAN_MODE_FLG)
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("keseran_dash");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("keseran_dash");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("keseran_dash");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("keseran_dash");
                this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
                this.gameObject.transform.localScale = Vector3.one * 0.06f;
                SphereCollider sphere = GetComponent<SphereCollider>();
                sphere.radius = 55;
            }
            else
            {
                image_anime.CurrentClip.frames[0].spriteId = image_sprite.GetSpriteIdByName("player_dash1");
                image_anime.CurrentClip.frames[1].spriteId = image_sprite.GetSpriteIdByName("player_dash2");
                image_anime.CurrentClip.frames[2].spriteId = image_sprite.GetSpriteIdByName("player_dash3");
                image_anime.CurrentClip.frames[3].spriteId = image_sprite.GetSpriteIdByName("player_dash2");
                rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
            }
        }

        player_magnet_area.gameObject.SetActive(false);//使われるまで見えないようにする
        InitInvincible();
        // Seeding OldPosition here keeps the first speed reading from measuring a jump from the
        // origin.
        OldPosition = this.gameObject.transform.position;

        UseCannon = new Cannon();

    }

    void FixedUpdate()
    {

        //距離の計算
        if (this.PlayerState != STATE_RESULT)
        {
            // Distance of this ball from PlayerObject along x. For example, a best of 125 units
            // becomes Distance 12.5, printed as "12m".
            distance = this.gameObject.transform.position.x - PlayerObject.transform.position.x;
            if (distance_max <= distance)
            {
                distance_max = distance;
            }

            Distance = distance_max / 10.0f;
            distance_text.text = (int)(Distance) + "m";
        }

        //スピードの計測
        Speed = (this.gameObject.transform.position.x - OldPosition.x) * 100.0f;
        if(Speed >= 0)
        {
            ForwardFlg = true;
        }else
        {
            ForwardFlg = false;
        }
        int speed = (int)Mathf.Abs(Speed);

        // Keseran mode never shows smoke.
        if (!Define.DEFINE_KESERAN_MODE_FLG)
        {
            if (Speed > 30)
            {
                this.smoke.StartParticle(true);
            }
            else
            {
                this.smoke.StartParticle(false);
            }
        }
        else
        {
            this.smoke.StartParticle(false);
        }

        if (max_speed < Speed)
        {
            max_speed = (int)Speed;
        }

        // This uses integer division: a speed of 40 gives 3 + 5 = 8 frames per second, and a
        // stopped ball still plays at 3.
        image_anime.ClipFps = 3 + (speed / 7);

        speed_display.text = speed + "km/h";

        OldPosition = this.gameObject.transform.position;

        // Falling below y -10 counts as death, and Dead ignores repeat calls.
        if (this.gameObject.transform.position.y < -10.0f)
        {
            Dead();
        }

        //マグネット中の処理
        if (MagnetFlg)
        {
            // Counts up; picking up another magnet resets it to zero, which extends the effect.
            MagnetTime += Time.deltaTime;
            if (MagnetTime > MAGNET_TIME)
            {
                MagnetFlg = false;
                MagnetTime = 0;
                player_magnet_area.gameObject.SetActive(false);
            }
        }

        //無敵中の処理
        if (InvincibleFlg)
        {
            InvincibleTime -= Time.deltaTime;
            if (InvincibleTime <= 0.0f)
            {
                InitInvincible();
            }
        }

        // The effect stops emitting once less than one second remains. This check also runs while
        // not invincible, when the time is zero.
        if(InvincibleTime <= 1.0f)
        {
            InvincibleEffect.Stop();
        }

        //大砲に乗ってる際は、プレイヤーボールの位置を操作する
        if (CannonFlg && UseCannon != null)
        {
            Vector3 pos = this.gameObject.transform.position;
            if (pos.x < UseCannon.transform.position.x - 0.3f)
            {
                pos.x += 0.5f;
            }
            if (pos.x > UseCannon.transform.position.x + 0.3f)
            {
                pos.x -= 0.5f;
            }
            if (pos.y < UseCannon.transform.position.y - 0.3f)
            {
                pos.y += 0.5f;
            }
            if (pos.y > UseCannon.transform.position.y + 0.3f)
            {
                pos.y -= 0.5f;
            }
            this.gameObject.transform.position = pos;
        }
    }

    public void PlayerStart()
    {
        PlayerState = STATE_NORMAL;
        // VelocityChange ignores mass, launching the ball at 30 to the right and 60 up.
        PlayerMove(new Vector3(30, 60, 0),ForceMode.VelocityChange);
        if(Define.DEFINE_KESERAN_MODE_FLG)
        {
            this.rigidbody.AddTorque(new Vector3(0, 0, -30), ForceMode.VelocityChange);
        }
    }

    public void PlayerMove(Vector3 speed, ForceMode force_mode)
    {
        rigidbody.AddForce(speed, force_mode);
    }

    /// <summary>
    /// The same vector is written to both linear and angular velocity.
    /// </summary>
    public void PlayerStop(Vector3 speed)
    {
        rigidbody.velocity = speed;
        rigidbody.angularVelocity = speed;
    }


    public Vector3 GetPlayerVelocity()
    {
        return rigidbody.velocity;
    }

    public bool GetForwardFlg()
    {
        return ForwardFlg;
    }

    public float GetSpeed()
    {
        return Speed;
    }

    public void Acceleration()
    {
        // Adds 70 to the right and 20 up on top of the current velocity.
        PlayerMove(new Vector3(70, 20, 0), ForceMode.VelocityChange);
    }

    public void MeshRender(bool flg)
    {
        // Hiding the mesh goes with a switch to the NoHit layer, which is used while the ball sits
        // in a cannon.
        mesh.enabled = flg;
        if(flg)
        {
            gameObject.layer = LayerMask.NameToLayer("Default");
        }else
        {
            gameObject.layer = LayerMask.NameToLayer("NoHit");
        }
    }

    public void Dead()
    {
        // This guard means that needle contacts and falling in the same run spawn only one death
        // animation and message.
        if(PlayerState == STATE_RESULT)
        {
            return;
        }
        Instantiate(dead_anime, this.gameObject.transform.position, new Quaternion());

        PlayerState = STATE_RESULT;
        gameover_message.StartMessage();
        rigidbody.velocity = Vector3.zero;
        // Deactivating the object stops FixedUpdate and collision callbacks for the rest of the
        // run.
        this.gameObject.SetActive(false);
        player_magnet_area.gameObject.SetActive(false);
    }

    public void InitInvincible()
    {
        InvincibleFlg = false;
        InvincibleTime = 0.0f;
        // Resets to the not-invincible state; Start calls it, so the effect is not left playing at
        // launch.
        InvincibleEffect.Stop();
    }

    public void Invincible(float time)
    {
        InvincibleFlg = true;
        InvincibleTime = time;
        // In white mode, invincibility still applies but the particle effect is not shown.
        if (!Define.DEFINE_WHITE_MODE_FLG)
        {
            InvincibleEffect.Play();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Both Enter and Stay check for needles, so a ball resting on one dies as soon as its
        // invincibility ends.
        if (collision.gameObject.tag == "Needle" && !InvincibleFlg)
        {
            this.Dead();
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Needle" && !InvincibleFlg)
        {
            this.Dead();
        }
    }

    void OnTriggerStay(Collider collider)
    {
        // Lets the player board a cannon it is already inside once that cannon becomes usable
        // again, the same way OnTriggerEnter boards it.
        if (collider.gameObject.tag == "Cannon" && !CannonFlg && UseCannon != null)
        {
            this.UseCannon = collider.gameObject.GetComponent<Cannon>();
            //利用可能な場合のみ、大砲に乗る
            if (UseCannon.CheckUse())
            {
                InvincibleTime = 0.0f;

                // These are the same boarding steps as in OnTriggerEnter; once CannonFlg is set
                // here, this block stops running each frame.
                CannonFlg = true;
                this.rigidbody.velocity = Vector3.zero;
                this.rigidbody.angularVelocity = Vector3.zero;
                this.rigidbody.useGravity = false;
                MeshRender(false);
                this.cannon_info.Pop(true);
                this.sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);
            }
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Cannon")
        {
            this.UseCannon = collider.gameObject.GetComponent<Cannon>();
            //利用可能な場合のみ、大砲に乗る
            if (UseCannon.CheckUse())
            {
                // Zeroing the timer ends any running invincibility on the next fixed step, through
                // the countdown in FixedUpdate.
                InvincibleTime = 0.0f;

                CannonFlg = true;
                // Gravity is turned off and motion cleared so that FixedUpdate's pull can hold the
                // ball at the cannon; TouchAndMouse turns gravity back on when firing.
                this.rigidbody.velocity = Vector3.zero;
                this.rigidbody.angularVelocity = Vector3.zero;
                this.rigidbody.useGravity = false;
                MeshRender(false);
                this.cannon_info.Pop(true);
                this.sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);
            }
        }

        if (collider.gameObject.tag == "SpeedUp")
        {
            // A speed pad gives the velocity boost plus two seconds of invincibility.
            this.Acceleration();
            this.Invincible(2.0f);
            this.sound_manager.PlayOneShot(SoundManager.SE_SPEEDUP);
        }

        if (collider.gameObject.tag == "Star")
        {
            this.score.AddScore (10);
            this.sound_manager.PlayOneShot(SoundManager.SE_STAR);
        }
        if(collider.gameObject.tag == "BigStar")
        {
            this.score.AddScore(100);
            this.sound_manager.PlayOneShot(SoundManager.SE_STAR_BIG);
        }
        if (collider.gameObject.tag == "Chalk")
        {
            // Each chalk pickup adds 0.3 to the line gauge.
            chalk_line_manager.line_gauge.PlusPoint(0.3f);
            this.sound_manager.PlayOneShot(SoundManager.SE_CHALK);
        }
        if (collider.gameObject.tag == "Magnet")
        {
            // Turns on the tracking area that follows the ball, for MAGNET_TIME seconds.
            MagnetFlg = true;
            player_magnet_area.gameObject.SetActive(true);
            MagnetTime = 0.0f;
            this.sound_manager.PlayOneShot(SoundManager.SE_MAGNET);
        }
    }
}
