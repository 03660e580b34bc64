/*
 * Drives one fighter, the player (whichguy 0) or the enemy (whichguy 1), as a timed state machine.
 * animstep holds the state, delay counts down to the next step, and Frame picks the sprite drawn
 * each frame. Punch, Kick, BlockMove, Dizzy and Fatality jump into a sequence. The hit frame of a
 * punch or kick reads the opponent's playerdodge through oppscript to choose between block and
 * damage. The enemy picks its own attacks in RunEnemy, using dngscript as a warning, and
 * PlayerPrefs carries currlevel and the NoBarrel freeze flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GuyScript : MonoBehaviour
{
    public Sprite[] guypic;
    /// <summary>
    /// Steps: 0-3 idle loop, 4-7 kick, 8-13 punch, 14-17 dizzy loop, 18 block, 30-31 death, 40
    /// jump, and 50-51 win and scene change.
    /// </summary>
    int animstep = 0;
    int Frame = 0;
    /// <summary>
    /// Dizzy sets this to 5, so the 14-17 loop runs six times, about 2.4 s at 0.4 s per loop,
    /// before idle.
    /// </summary>
    int dcycle = 0;
    float delay = 0;

    public int whichguy;

    /// <summary>
    /// Enemy plan in RunEnemy: 0 none, 1 punch pending, 2 kick pending.
    /// </summary>
    int action = 0;
    /// <summary>
    /// The opponent's hit frame checks this as a guard. The enemy regains it each time it enters
    /// step 0 and loses it in Dizzy. The player gets it from a block and after being hit, and loses
    /// it at step 0.
    /// </summary>
    public bool playerdodge;

    public bool playerdizzy;
    /// <summary>
    /// Enemy countdown to its next decision; it starts at 5 and is set back to 5 when dizziness
    /// ends.
    /// </summary>
    float timer = 5;

    public GuyScript oppscript;
    public DangerScript dngscript;

    public Transform newgob;
    Vector3 velocity = new Vector3(0, 0, 0);

    public Transform RestartSign; 

    float deathtimer = 5;
    public GameObject myshadow;
    bool jumping=false;

    public AudioSource PlayerPunch;
    public AudioSource PlayerKick;

    public AudioSource EnemyPunch;
    public AudioSource EnemyKick;

    public AudioSource PlayerBlock;
    public AudioSource EnemyBlock;
    public AudioSource EnemyDizzy;

    public AudioSource PunchDamage;
    public AudioSource KickDamage;
    public AudioSource PlayerDodgeWorks;

    public HealthBarScript PlayerHealthScript;
    public HealthBarScript EnemyHealthScript;

    // Start is called before the first frame update
    void Start()
    {
        int code = PlayerPrefs.GetInt("currlevel");
        Debug.Log("Code is " + code);
        PlayerPrefs.SetInt("NoBarrel", 0);
    }

    // Update is called once per frame
    void Update()
    {

        // NoBarrel 1, set by the win step, freezes this guy entirely, sprite included, for
        // deathtimer's 5 s. It then forces step 51, which loads the next scene once delay has run
        // out.
        if (PlayerPrefs.GetInt("NoBarrel") == 1) { 
            deathtimer -= Time.deltaTime;
            if (deathtimer < 0)
            {
                animstep = 51;
            }
            else
            {
                return; }
        }

        if (whichguy == 1)
        {
            RunEnemy();
        }
        else
        {
            // Only the player can jump, with Space, and only on level 2 when not already airborne.
            if (Input.GetKeyDown(KeyCode.Space) && PlayerPrefs.GetInt("currlevel") == 2 && jumping==false)
            {
                animstep = 40;delay = 0;
            }
            
        }

        // The jump starts at 7 units/s and falls at 10.8 units/s², peaking about 49/21.6 ≈ 2.27
        // above the start. Crossing below y -1.9 clamps there and returns to idle.
        if (jumping)
        {
            Vector3 pos = this.transform.position;
            pos.y+=velocity.y*Time.deltaTime;
            velocity.y-=10.8f*Time.deltaTime;
            
            if (pos.y<-1.9)
            {
                jumping = false;
                delay = 0;
                animstep = 0;

                pos.y = -1.9f;
            }
            transform.position= pos;
        }

        delay -= Time.deltaTime;

        // A state runs once when delay goes negative, then sets its successor and delay; a delay
        // of 0 runs the successor on the next frame.
        if (delay < 0)
        {
            switch (animstep)
            {
                case 0:
                    playerdodge = false;
                    animstep = 1;delay = 0.15f;Frame = 0;
                    // Idle clears dizziness; the enemy re-guards on each pass, while the player's
                    // guard drops.
                    if (whichguy == 1) { playerdodge = true; }
                    
                    playerdizzy = false;
                    break;
                case 1:
                    animstep = 2; delay = 0.15f;Frame = 2;
                    break;
                case 2:
                    animstep = 3; delay = 0.15f;Frame = 0;
                    break;
                case 3:
                    animstep = 0; delay = 0.15f;Frame = 1;
                    break;

                case 4:
                    animstep = 5; delay = 0.15f;Frame = 6;
                    break;
                case 5:
                    animstep = 6; delay = 0.25f;Frame = 7;
                    // Kick hit frame, 20 damage. When the enemy attacks a guarded player, the
                    // enemy itself turns dizzy. An unguarded player loses 20, goes dizzy and is
                    // left guarded; at 0 or below the player dies and a restart sign appears. When
                    // the player attacks a guarded enemy, the enemy answers with a block.
                    // Otherwise the enemy loses 20 and goes dizzy; at 0 or below the player moves
                    // to the win steps.
                    if (whichguy==1) {
                        dngscript.dangeron =false;
                        if (oppscript.playerdodge==true)
                        {
                            PlayerDodgeWorks.Play();
                            Dizzy();}
                        else { KickDamage.Play(); PlayerHealthScript.health -= 20; oppscript.Dizzy(); oppscript.playerdodge = true;
                            if (PlayerHealthScript.health <= 0) {
                                oppscript.Fatality();
                                Instantiate(RestartSign,new Vector3(0,0,-0.3f), Quaternion.identity);
                            }
                        }
                    }
                    else
                    {
                        if (oppscript.playerdodge == true) { EnemyBlock.Play(); oppscript.BlockMove(); }
                        else
                        { KickDamage.Play(); EnemyHealthScript.health -= 20;
                            oppscript.Dizzy();
                            if (EnemyHealthScript.health <= 0) { oppscript.Fatality();
                                animstep = 50; delay = 0; Frame = 0;

                            }
                        }
                    }
                    break;
                case 6:
                    animstep = 7;delay = 0.15f;Frame = 6;
                    break;
                case 7:
                    animstep = 3;delay = 0;Frame = 1;
                    break;

                case 8:
                    animstep = 9; delay = 0.1f;Frame = 3;
                    break;
                case 9:
                    animstep = 10;delay = 0.1f;Frame = 4;
                    break;
                case 10:
                    animstep = 11; delay = 0.25f;Frame = 5;
                    // The punch hit frame follows the same rules as the kick, but for 10 damage.
                    if (whichguy == 1)
                    {
                        dngscript.dangeron = false;
                        if (oppscript.playerdodge == true)
                        {
                            PlayerDodgeWorks.Play(); Dizzy();
                        } 
                        else
                        { PunchDamage.Play(); PlayerHealthScript.health -= 10; oppscript.Dizzy(); oppscript.playerdodge = true;
                            if (PlayerHealthScript.health <= 0)
                            {
                                oppscript.Fatality();
                                Instantiate(RestartSign, new Vector3(0, 0, -0.1f), Quaternion.identity);
                            } 
                        }
                    }
                    else
                    {
                        if (oppscript.playerdodge == true) { EnemyBlock.Play(); oppscript.BlockMove(); }
                        else
                        { PunchDamage.Play(); EnemyHealthScript.health -= 10;
                            oppscript.Dizzy();
                            if (EnemyHealthScript.health <= 0) { oppscript.Fatality();
                                animstep = 50;delay = 0;Frame = 0;
                            }
                        }
                    }
                    break;
                case 11:
                    animstep = 12; delay = 0.1f;Frame = 4;
                    break;
                case 12:
                    animstep = 13; delay = 0.1f;Frame = 3;
                    break;
                case 13:
                    animstep = 3;delay = 0;Frame = 1;
                    break;
                case 14:
                    animstep = 15; delay = 0.1f;Frame = 8;
                    break;
                case 15:
                    animstep = 16; delay = 0.1f; Frame = 9;
                    break;
                case 16:
                    animstep = 17; delay = 0.1f; Frame = 8;
                    break;
                case 17:
                    animstep = 14;delay = 0.1f; Frame = 10;
                    dcycle -= 1;
                    // After the last dizzy loop, the enemy's plan resets and timer returns to 5,
                    // so it waits 5 s before deciding again.
                    if (dcycle < 0) { animstep = 0;Frame = 0;
                        action = 0;timer = 5; }
                    break;
                case 18:
                    // The block holds Frame 11 for 0.7 s with the guard on, then returns to idle.
                    playerdodge = true;
                    animstep = 0;delay = 0.7f;Frame = 11;
                    break;
                case 30:
                    // The death burst spawns 50 gobbets and removes the shadow. Step 31 then runs
                    // every frame, because nothing raises delay again.
                    for (int b = 0; b < 50; b++)
                    {
                        Instantiate(newgob, transform.position, Quaternion.identity);
                    }
                    animstep = 31;
                    Destroy(myshadow);
                    break;

                case 31:
                    Vector3 pos = this.transform.position;
                    // whichguy*2-1 is -1 for the player and 1 for the enemy, so the player drifts
                    // left and the enemy right at 5 units/s, spinning and shedding 5 gobbets per
                    // frame.
                    pos.x+=(whichguy*2-1)*5*Time.deltaTime;
                    transform.position = pos;
                    transform.RotateAround(new Vector3(0, 0, 1), 5 * Time.deltaTime);
                    for (int b = 0; b < 5; b++)
                    {
                        Instantiate(newgob, transform.position, Quaternion.identity);
                    }
                    break;
                case 40:
                    jumping = true;
                // A delay of 100 parks the state machine while airborne; landing sets delay to 0
                // and the step to idle.
                delay = 100f;
                velocity.y = 7;
                    break;
                case 50:
                    animstep = 51;
                    delay = 5;
                    Frame = 0;
                    Debug.Log("End scene player win" + PlayerPrefs.GetInt("currlevel"));
                    // Setting NoBarrel freezes the barrel and both guys; after the pause, step 51
                    // changes the scene.
                    PlayerPrefs.SetInt("NoBarrel", 1);
                    break;
                case 51:
                    int code = PlayerPrefs.GetInt("currlevel");
                    Debug.Log("Code is " + code);
                    // currlevel 1, 2 and 3 load Level2, Level3 and Level4; any other value only
                    // logs.
                    if (code == 1) { SceneManager.LoadScene("Level2"); }
                    else if (code == 2) { SceneManager.LoadScene("Level3"); }
                    else if (code == 3) { SceneManager.LoadScene("Level4"); }
                    else { Debug.Log("bad end scene player win" + PlayerPrefs.GetInt("currlevel")); }
                    break;
                default: break;

            }


        }


        // guypic needs at least 12 sprites, since Frame reaches 11.
        GetComponent<SpriteRenderer>().sprite = guypic[Frame];


    }

    public void Punch()
    {
        if (whichguy == 0) { PlayerPunch.Play(); }
        
        // A delay of 0 starts the sequence on the next frame, cutting off whatever step was
        // running.
        animstep = 8; delay = 0;
    }
    public void Kick()
    {
        if (whichguy == 0) { PlayerKick.Play(); }
        animstep = 4; delay = 0;
    }
    public void BlockMove()
    {
        if (whichguy == 0) { PlayerBlock.Play(); }
        animstep = 18; delay = 0;
    }
    public void Dizzy()
    {
        animstep = 14; delay = 0.1f;dcycle = 5;
        // A dizzy enemy loses its guard, so the player's next hit lands; the player's guard is
        // left as it is.
        if (whichguy == 1) { playerdodge = false; }
        
        playerdizzy = true;
    }

    public void Fatality()
    {
        animstep = 30; delay = 0;
    }

    public void InvFatality()
    {
        // The invader level has no hit frame to make the restart sign, so it is created here.
        Fatality();
       Instantiate(RestartSign, new Vector3(0, 0, -0.3f), Quaternion.identity);
    }

    void RunEnemy()
    {
       
        
        // Two-phase attack. On the first expiry, Random.Range(1, 3) picks 1 (punch) or 2 (kick),
        // starts the warning and waits 1 s or 1.3 s. On the second expiry the enemy attacks and
        // then waits 4 s. While dizzy nothing fires, and recovery resets the plan, dropping any
        // pending attack.
        timer -= Time.deltaTime;
        if (timer < 0 && playerdizzy == false)
        {if (action == 0)
            {
                action = Random.Range(1, 3);
                if (action == 1) { timer = 1; EnemyPunch.Play(); dngscript.dangeron = true; }
                if (action == 2) { timer = 1.3f; EnemyKick.Play(); dngscript.dangeron = true; }
            }
            else if (action == 1) { action = 0; timer = 4; Punch(); }
            else if (action == 2) { action = 0; timer = 4; Kick(); }


        }
    }
}
