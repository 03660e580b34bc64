// The scenes, built in code as the game's scene files would hold them. Art is not here: every
// sprite is a blank placeholder.
using UnityEngine;

/// <summary>
/// Build is the Engine.BuildScene hook, so it runs inside Engine.Load after the old objects are
/// cleared; the scene line it prints first is what Program and the tests look for, and a name not
/// in the switch builds nothing.
/// </summary>
public static class Scenes
{
    // The fighters' health bars in the running scene; null in a cutscene.
    public static HealthBarScript PlayerHealth, EnemyHealth;

    public static void Build(string name)
    {
        System.Console.WriteLine("scene " + name);
        // Cleared on every load so that Program and the tests see null in a cutscene; only Fight
        // sets them again.
        PlayerHealth = EnemyHealth = null;
        switch (name)
        {
            case "Intro": Cutscene(1); break;
            // A fight without the three typing words, plus the chapter 2 cutscene, in the same
            // scene.
            case "PreHack Game": Fight(false); Cutscene(2); break;
            case "InterimHack": Cutscene(3); break;
            case "MainGame": Fight(true); break;
            case "Level2": Cutscene(4); break;
            // Fight returns the player, so the barrel is hooked to that player and shares its
            // health bar.
            case "KongGame": Barrel(Fight(true)); break;
            case "Level3": Cutscene(5); break;
            case "InvaderGame": Fight(true); Invaders(); break;
            case "Level4": Cutscene(6); break;
        }
    }

    /// <summary>
    /// With inScene false the object stays out of Engine.objects, so it gets no Start or Update and
    /// no tag search finds it; such objects are handed on only as Transforms, the form
    /// Object.Instantiate copies from.
    /// </summary>
    static GameObject Make(string name, bool inScene = true)
    {
        GameObject obj = new GameObject(name);
        if (inScene) { Engine.Add(obj); }
        return obj;
    }

    static GameObject Make(string name, float x, float y)
    {
        GameObject obj = Make(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static AudioSource Sound(string name) { return Make(name).AddComponent<AudioSource>(); }

    /// <summary>
    /// Each slot gets its own new Sprite, so no entry is null; count sets the array length the
    /// receiving script gets.
    /// </summary>
    static Sprite[] Blank(int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++) { sprites[i] = new Sprite(); }
        return sprites;
    }

    static Transform Gobbet()
    {
        GameObject gobbet = Make("gobbet", false);
        gobbet.AddComponent<SpriteRenderer>();
        gobbet.AddComponent<GobbetScript>();
        return gobbet.transform;
    }

    static Transform Bubble(string name)
    {
        GameObject bubble = Make(name, false);
        bubble.AddComponent<TextMesh>();
        bubble.AddComponent<ChatScript>();
        return bubble.transform;
    }

    /// <summary>
    /// Only the scripter joins the scene; the two bubbles and the gobbet are kept out as templates,
    /// and the names left and right are what TextMesh prints before each line, as in "left:
    /// Jerry?".
    /// </summary>
    static void Cutscene(int chapter)
    {
        ScripterScript scripter = Make("scripter").AddComponent<ScripterScript>();
        scripter.chapter = chapter;
        scripter.lchat = Bubble("left");
        scripter.rchat = Bubble("right");
        scripter.gobbet = Gobbet();
    }

    // The player on the left and the enemy on the right; with typing, the three words.
    static GuyScript Fight(bool typing)
    {
        // The restart sign is tagged Restart but kept out of the scene, so
        // FindGameObjectsWithTag("Restart") finds one only after a copy is added, which is when
        // Program prints its restart line.
        Transform gobbet = Gobbet();
        GameObject restart = Make("restart sign", false);
        restart.tag = "Restart";
        restart.AddComponent<SpriteRenderer>();
        restart.AddComponent<RestartScript>();
        HealthBarScript playerHealth = Make("player health", 0, 4).AddComponent<HealthBarScript>();
        playerHealth.sign = -1;
        HealthBarScript enemyHealth = Make("enemy health", 0, 4).AddComponent<HealthBarScript>();
        enemyHealth.sign = 1;
        GameObject danger = Make("danger", 2, 0);
        danger.AddComponent<SpriteRenderer>();
        DangerScript dangerScript = danger.AddComponent<DangerScript>();
        AudioSource[] sounds = new AudioSource[10];
        // The index of each name is the index used in the guy assignments below; AudioSource.Play
        // prints "sound " plus this name.
        string[] soundNames = { "PlayerPunch", "PlayerKick", "EnemyPunch", "EnemyKick", "PlayerBlock", "EnemyBlock", "EnemyDizzy", "PunchDamage", "KickDamage", "PlayerDodgeWorks" };
        for (int i = 0; i < 10; i++) { sounds[i] = Sound(soundNames[i]); }
        GuyScript[] guys = new GuyScript[2];
        for (int which = 0; which < 2; which++)
        {
            // which 0 gives x = -2 for the player, which 1 gives x = 2 for the enemy, both
            // standing at y = -1.9 with shadows at -2.5.
            GameObject obj = Make(which == 0 ? "player" : "enemy", which * 4 - 2, -1.9f);
            // Game.Player and other tag searches find the player by this tag.
            if (which == 0) { obj.tag = "Player"; }
            obj.AddComponent<SpriteRenderer>();
            GuyScript guy = guys[which] = obj.AddComponent<GuyScript>();
            guy.whichguy = which;
            guy.guypic = Blank(12);
            guy.myshadow = Make(obj.name + " shadow", which * 4 - 2, -2.5f);
            guy.dngscript = dangerScript;
            guy.newgob = gobbet;
            guy.RestartSign = restart.transform;
            guy.PlayerHealthScript = playerHealth;
            guy.EnemyHealthScript = enemyHealth;
            guy.PlayerPunch = sounds[0]; guy.PlayerKick = sounds[1];
            guy.EnemyPunch = sounds[2]; guy.EnemyKick = sounds[3];
            guy.PlayerBlock = sounds[4]; guy.EnemyBlock = sounds[5]; guy.EnemyDizzy = sounds[6];
            guy.PunchDamage = sounds[7]; guy.KickDamage = sounds[8]; guy.PlayerDodgeWorks = sounds[9];
        }
        // Set after the loop, since each guy's opponent must exist first.
        guys[0].oppscript = guys[1];
        guys[1].oppscript = guys[0];
        string[] moves = { "punch", "kick", "block" };
        // typing is part of the loop condition, so Fight(false) makes no words; each move gets two
        // text objects at one spot, "punch typed" holding the GoalText and "punch" whose TextMesh
        // it is given, at y = -3.5, -4 and -4.5.
        for (int move = 0; typing && move < 3; move++)
        {
            GameObject typed = Make(moves[move] + " typed", -4, -3.5f - move * 0.5f);
            typed.AddComponent<TextMesh>();
            GoalText goal = typed.AddComponent<GoalText>();
            goal.movetype = move;
            goal.g = guys[0];
            goal.t = Make(moves[move], -4, -3.5f - move * 0.5f).AddComponent<TextMesh>();
        }
        PlayerHealth = playerHealth;
        EnemyHealth = enemyHealth;
        // Returned so Barrel can be given the player.
        return guys[0];
    }

    static void Barrel(GuyScript player)
    {
        // Starts far left at x = -11 near the ground.
        BarrelScript barrel = Make("barrel", -11, -3.1f).AddComponent<BarrelScript>();
        barrel.gs = player;
        barrel.aud = Sound("barrel");
        barrel.PlayerHealthScript = player.PlayerHealthScript;
    }

    static void Invaders()
    {
        // Tagged Alien but kept out of the scene, so FindGameObjectsWithTag("Alien") counts only
        // copies added to it; the shot is likewise a template, while the base and the setup object
        // join the scene.
        GameObject invader = Make("invader", false);
        invader.tag = "Alien";
        invader.AddComponent<SpriteRenderer>();
        invader.AddComponent<InvaderScript>().invsprite = Blank(2);
        GameObject shot = Make("shot", false);
        shot.AddComponent<SpriteRenderer>();
        shot.AddComponent<BaseShotScript>();
        GameObject invbase = Make("base", 0, -4.2f);
        invbase.AddComponent<SpriteRenderer>();
        InvBaseScript baseScript = invbase.AddComponent<InvBaseScript>();
        baseScript.bullet = shot.transform;
        baseScript.shot = Sound("shot");
        InvaderSetup setup = Make("invaders").AddComponent<InvaderSetup>();
        setup.invader = invader.transform;
        setup.invbase = invbase.transform;
        setup.ended = Sound("ended");
    }
}
