/*
 * Handles input and scrolling in the game scene. FixedUpdate picks a target speed for the game
 * mode, pushes the ball toward it and moves the camera after it. Update handles the pause key and,
 * depending on the ball's state, either fires a boarded cannon or drives chalk line drawing from
 * the mouse or touch. Touch and click input is ignored before the start signal, after death and
 * while paused. Start also counts plays in PlayerPrefs and starts the music when sound is on.
 */
using UnityEngine;

//ここでマウスと線を引く処理を制御するから件名をFlatFormカメラにつけてくれ

public class TouchAndMouse : MonoBehaviour{
    private const float LINE_THICKNESS		= 1.0f;					//線の太さ

    private const int STATE_NONE = 0; // なし状態
    private const int STATE_TOUCH = 1; // 押されている状態

    public bool SCROLL_FLG = false;
    public float SCROLL_SPEED = 0.3f;

    /// <summary>
    /// Base and cap of the target speed; FixedUpdate rewrites both from the game mode every step.
    /// </summary>
    private float DefaultPlayerSpeed = 92.0f;
    private float DefaultPlayerMaxSpeed = 200.0f;
    private float PlayerSpeed;

    private int State;

    public Player  player;
    private Rigidbody player_ball_rigidbody;				//プレイヤーのボールのRigid bodyのこと

    public Fade fade;
    public new Camera        camera;				//MainCamera
    public ChalkLineManager	 chalk_line_manager;	//描画する機能を持つオブジェクト
    public Pause             pause;					//ポーズ画
    public Result            result;				//リザルト画面
    public Flick		     flick;					//フリック操作
    public AudioSource		 sound_audio;

	void Start () {        
        UnityEngine.Time.timeScale = 1.0f;
        //各オブジェクトの初期化処理をする
        player_ball_rigidbody = player.GetComponent<Rigidbody>();        
        // The camera sits 12 units behind the ball on x, the same offset FixedUpdate keeps.
        camera.transform.position = new Vector3(player.transform.position.x- 12 , camera.transform.position.y, camera.transform.position.z);

        //サウンド設定処理
        if (PlayerPrefs.GetInt(Define.DEFINE_SOUND_SETTINGS, Define.SOUND_ON) == Define.SOUND_ON)
        {
            sound_audio.Play();
        }
        // PlayCount is stored as a string, so it is parsed, incremented and written back; a
        // non-numeric value would make int.Parse throw.
        int play_count = int.Parse(PlayerPrefs.GetString("PlayCount", "0"));
        play_count++;
        PlayerPrefs.SetString("PlayCount", "" + play_count);
    }

    void FixedUpdate()
    {
        if(Define.GAME_MODE == (int)GAME_MODE.Normal)
        {
            // In Normal mode, a flick up raises the base from 92 to 192 and the cap from 200 to
            // 400.
            if (!player.DancingFlg)
            {
                DefaultPlayerSpeed = 92.0f;
                DefaultPlayerMaxSpeed = 200.0f;
            } else
            {
                DefaultPlayerSpeed = 192.0f;
                DefaultPlayerMaxSpeed = 400.0f;
            }
        }
        else if(Define.GAME_MODE == (int)GAME_MODE.Heaven)
        {
            DefaultPlayerSpeed = 72.0f;
            DefaultPlayerMaxSpeed = 150.0f;
        }else if(Define.GAME_MODE == (int)GAME_MODE.Hell)
        {
            DefaultPlayerSpeed = 152.0f;
            DefaultPlayerMaxSpeed = 400.0f;
        }else
        {
            DefaultPlayerSpeed = 92.0f;
            DefaultPlayerMaxSpeed = 200.0f;
        }

        if (SCROLL_FLG && player.PlayerState != Player.STATE_RESULT)
        {
            //プレイヤーのスピードが最大スピードに達するまでスピードアップする
            if (player.PlayerState != Player.STATE_START && !player.CannonFlg)
            {
                // The target grows with distance: in Normal mode, 300 m gives 92 + 20 = 112, and
                // from 1620 m on it stays at the 200 cap.
                PlayerSpeed = DefaultPlayerSpeed + player.Distance / 15;
                if (PlayerSpeed > DefaultPlayerMaxSpeed)
                {
                    PlayerSpeed = DefaultPlayerMaxSpeed;
                }
                
                if (player.GetSpeed() <= PlayerSpeed)
                {
                    // Division binds first, so a target of 112 and a speed of 100 give a force of
                    // 112 - 20 = 92; no push is added once the ball is faster than the target.
                    float sum = PlayerSpeed - player.GetSpeed() / 5;
                    player.PlayerMove(new Vector3(sum, 0, 0), ForceMode.Force);
                }
            }

            //止まらない限りカメラも移動させる
            float x = player.transform.position.x - 12;
            // The camera never goes left of x 130.
            if (x < 130)
            {
                x = 130;
            }
            camera.transform.position = new Vector3(x, camera.transform.position.y, camera.transform.position.z);
        }

        if (flick.CheckFlickUp())
        {
            player.DancingFlg = true;
            UnityEngine.Debug.Log("FLICK_UP" + Random.Range(1, 1000));
        }
        if (flick.CheckFlickDown())
        {
            player.DancingFlg = false;
            UnityEngine.Debug.Log("FLICK_DOWN" + Random.Range(1, 1000));
        }
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && !result.gameObject.activeSelf)
        {
            if (pause.PauseFlg)
            {
                pause.StartPause(false);
            }
            else
            {
                pause.StartPause(true);
            }
        }

        //スタート中もしくは終了合図を出した際は動かせないようにする
        if (player.PlayerState == Player.STATE_START || player.PlayerState == Player.STATE_RESULT)
        {
            return;
        }

        //ポーズ中は処理を止める
        if (pause.PauseFlg)
        {
            return;
        }


        //画面に触れられたら線を引く開始処理をする
        if(player.CannonFlg)
        {
            if (Input.GetMouseButtonDown(0))
            {
                chalk_line_manager.touch_flg = false;
                Vector3 clickPos = Input.mousePosition;
                // The tap point in world space minus the ball position gives the launch direction;
                // an offset of (4, 2) becomes a velocity change of (10, 5).
                Vector3 cameraToTarget = camera.ScreenToWorldPoint(clickPos);

                cameraToTarget -= player.transform.position;

                Debug.Log("Move" + cameraToTarget);
                cameraToTarget = cameraToTarget * 2.5f;
                // Firing restores the gravity that boarding turned off.
                player.rigidbody.useGravity = true;
                //飛ばす
                player.PlayerMove(cameraToTarget, ForceMode.VelocityChange);

                // Three seconds of invincibility cover the launch, and the ball is shown again and
                // leaves the cannon state.
                player.Invincible(3.0f);
                player.MeshRender(true);
                player.CannonFlg = false;
                player.cannon_info.Pop(false);
                player.UseCannon.SetReuseTime();

                player.sound_manager.PlayOneShot(SoundManager.SE_CANNON_SHOT);
				
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                State = STATE_TOUCH;
                chalk_line_manager.MouseButtonDown();
            }

            // A release made while paused is taken on the first frame after it.
            if (State == STATE_TOUCH && !Input.GetMouseButton(0))
            {
                State = STATE_NONE;
                chalk_line_manager.MouseButtonUp();
            }

            //画面が押されている際は線を書く
            if (State == STATE_TOUCH)
            {
                // Draws on every frame the press lasts; with no press, the gauge cost is reset to
                // zero.
                chalk_line_manager.InTouch();
            }else
            {
                chalk_line_manager.line_gauge.SetCostPoint(0);
            }
        }
    }

    //ジャンプボタンが押されたらプレイヤーを上に飛ばす
    void ClickJump()
    {
        // Vertical velocity is cleared first so the jump height does not depend on how fast the
        // ball was falling.
        player.PlayerStop(new Vector3(player.GetPlayerVelocity().x, 0,player.GetPlayerVelocity().z));
        // Uses this object's up direction; Impulse is divided by the ball's mass.
        player.PlayerMove(transform.up * 60, ForceMode.Impulse);
    }

    void ClickEraserBt()
    {
        chalk_line_manager.ChalkAllDelete();
    }

    void ClickRestert()
    {
        // Reloads the scene directly, without the fade used by the pause buttons.
        Application.LoadLevel("GameScene");
    }
}
