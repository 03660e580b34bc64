/*
 * Cutscene tests load a chapter and step frames until a later scene has been built, then check the
 * captured console output. Dialogue is matched by order only, through the bubble names "left" and
 * "right" that TextMesh prints; the gobbet test counts objects by name in the running scene.
 */
using UnityEngine;
using Xunit;

public class CutsceneTests
{
    [Fact]
    public void IntroPlaysChapterOneThenLoadsPreHackGame()
    {
        Game.Load("Intro", 0);
        // PlayerHealth is set only once a fight is built, which PreHack Game does before its
        // cutscene.
        Assert.True(Game.RunUntil(() => Scenes.PlayerHealth != null, 25));
        Game.InOrder("scene Intro",
            "left: OK, Jerry, what am I looking at?",
            "right: Our new fighting  game. We think this is going to be big. And bloody.",
            "left: Because that's what the kids want.",
            "right: Only losers worry about game violence. Give it a try. You will see the appeal.",
            "scene PreHack Game");
    }

    [Fact]
    public void ChapterThreeHandsOnToMainGameAtLevelOne()
    {
        Game.Load("InterimHack", 0);
        Assert.True(Game.RunUntil(() => Scenes.PlayerHealth != null, 35));
        // Game.Load set currlevel to 0, so the value 1 comes from the scene.
        Assert.Equal(1, PlayerPrefs.GetInt("currlevel"));
        Game.InOrder("scene InterimHack", "left: Jerry?",
            "right: Uh, I think we've been hacked. Yes, by a guy called Bambi Peace Lorax.",
            "left: Jerry...",
            "right: He's replaced our controls code with what looks like bits of our typing tutor.",
            "left: Typing tutor?",
            "right: Yes. He says he'll wipe our code unless we play through the  hacked game now.",
            "right: Remember, block the  enemy attack and  stun him before  you strike back.",
            "scene MainGame");
    }

    [Fact]
    public void ChapterTwoSpraysGobbetsThatVanish()
    {
        Game.Load("PreHack Game", 0);
        Assert.True(Game.RunUntil(() => Game.Named("gobbet").Length > 0, 20));
        // Named sees only untagged objects in the running scene, so the template gobbet is not
        // counted.
        Assert.Equal(500, Game.Named("gobbet").Length);
        Game.Run(3.2f);
        Assert.Empty(Game.Named("gobbet"));
    }
}
