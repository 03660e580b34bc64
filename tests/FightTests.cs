/*
 * Fight tests load MainGame at level 1 and drive the player by typing the current word of a move
 * one letter per frame. BlockNextStrike is shared: it waits for the enemy's warning, types block
 * and requires both the guard and the enemy's stun. Health bars are read and set through Scenes
 * between steps.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
    // Blocks the enemy's next strike, late enough for the guard to meet a punch or a kick.
    static void BlockNextStrike()
    {
        DangerScript danger = Game.Named("danger")[0].GetComponent<DangerScript>();
        // Up to 8 seconds for the warning, then 0.8 seconds more before typing.
        Assert.True(Game.RunUntil(() => danger.dangeron, 8));
        Game.Run(0.8f);
        Game.Type(Game.Word("block").txt);
        Game.Run(0.1f);
        Assert.True(Game.Player.playerdodge);
        Assert.True(Game.RunUntil(() => Game.Player.oppscript.playerdizzy, 1));
    }

    [Fact]
    public void BlockedStrikeStunsEnemyWhoThenTakesAPunch()
    {
        Game.Load("MainGame", 1);
        Game.Type(Game.Word("punch").txt);
        Game.Run(0.5f);
        // A punch before any block leaves the enemy untouched.
        Assert.Equal(100, Scenes.EnemyHealth.health);
        BlockNextStrike();
        Assert.Equal(100, Scenes.PlayerHealth.health);
        Game.Type(Game.Word("punch").txt);
        Game.Run(0.5f);
        Assert.Equal(90, Scenes.EnemyHealth.health);
    }

    [Fact]
    public void UnblockedStrikeHurtsAndLeavesThePlayerDizzy()
    {
        Game.Load("MainGame", 1);
        Assert.True(Game.RunUntil(() => Scenes.PlayerHealth.health < 100, 8));
        Assert.Contains(Scenes.PlayerHealth.health, new float[] { 80, 90 });
        Assert.True(Game.Player.playerdizzy);
        string word = Game.Word("kick").txt;
        Game.Type(word);
        // The word changes after typing it while dizzy, but no kick sound is played.
        Assert.NotEqual(word, Game.Word("kick").txt);
        Assert.DoesNotContain("sound PlayerKick", Game.Lines);
    }

    [Fact]
    public void EnemyAtZeroLeadsToLevelTwo()
    {
        Game.Load("MainGame", 1);
        Scenes.EnemyHealth.health = 10;
        BlockNextStrike();
        Game.Type(Game.Word("punch").txt);
        Assert.True(Game.RunUntil(() => Game.Output.ToString().Contains("scene Level2"), 12));
    }

    [Fact]
    public void PlayerAtZeroShowsRestartSignAndRReloads()
    {
        Game.Load("MainGame", 1);
        Scenes.PlayerHealth.health = 10;
        Assert.True(Game.RunUntil(() => GameObject.FindGameObjectsWithTag("Restart").Length > 0, 8));
        Assert.True(Scenes.PlayerHealth.health <= 0);
        Game.Run(1 / 60f, KeyCode.R);
        // Lines ends with an empty entry after the last newline, so [^2] is the last printed line,
        // the scene line Engine.Load prints at the end of the frame.
        Assert.Equal("scene MainGame", Game.Lines[^2]);
        Assert.Equal(100, Scenes.PlayerHealth.health);
    }
}
