/*
 * Level tests load KongGame at level 2 and InvaderGame at level 3, step fixed times and check
 * health, player height, alien counts and positions, sound lines and the values kept in
 * PlayerPrefs. Count tallies exact output lines, so each "sound barrel" line stands for one barrel
 * hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static int Count(string line) { return Game.Lines.Count(l => l == line); }

    [Fact]
    public void BarrelHitsAStandingPlayerOnceALapNeverBelowFive()
    {
        Game.Load("KongGame", 2);
        Game.Run(2.4f);
        Assert.Equal(100, Scenes.PlayerHealth.health);
        Game.Run(0.3f);
        Assert.Equal(90, Scenes.PlayerHealth.health);
        // From 12 a further hit of 10 would leave 2, so the expected 5 shows a floor.
        Scenes.PlayerHealth.health = 12;
        Game.Run(5.3f);
        Assert.Equal(1, Count("sound barrel"));
        Game.Run(0.3f);
        Assert.Equal(2, Count("sound barrel"));
        Assert.Equal(5, Scenes.PlayerHealth.health);
    }

    [Fact]
    public void SpaceJumpsTheBarrel()
    {
        Game.Load("KongGame", 2);
        Game.Run(2.0f);
        Game.Run(0.7f, KeyCode.Space);
        // Space is held only on the first frame of the 0.7 seconds.
        Assert.True(Game.Player.transform.position.y > -0.5f);
        Game.Run(1.0f);
        Assert.Equal(-1.9f, Game.Player.transform.position.y);
        Assert.Equal(100, Scenes.PlayerHealth.health);
        Assert.Equal(0, Count("sound barrel"));
    }

    [Fact]
    public void FormationStepsDownAtTheEdgeAndTurns()
    {
        Game.Load("InvaderGame", 3);
        Assert.True(Game.RunUntil(() => PlayerPrefs.GetInt("InvaderDown") == 1, 11));
        Assert.True(Game.RunUntil(() => PlayerPrefs.GetFloat("InvaderSpeed") > 0, 2));
        GameObject[] aliens = GameObject.FindGameObjectsWithTag("Alien");
        Assert.Equal(24, aliens.Length);
        Assert.Equal(new float[] { 1.25f, 2, 2.75f, 3.5f }, aliens.Select(a => (float)System.Math.Round(a.transform.position.y, 4)).Distinct().OrderBy(y => y));
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("InvaderSpeed"));
    }

    [Fact]
    public void ShotDestroysAnInvaderAndTheMarchSpeedsUpAtNineteen()
    {
        Game.Load("InvaderGame", 3);
        // Five aliens above y = 4 are removed before the shot, so one hit leaves 24 - 5 - 1 = 18.
        foreach (GameObject top in GameObject.FindGameObjectsWithTag("Alien").Where(a => a.transform.position.y > 4).Take(5))
        {
            Object.Destroy(top);
        }
        Game.Run(0.35f);
        Game.Run(1 / 60f, KeyCode.Space);
        Assert.True(Game.RunUntil(() => GameObject.FindGameObjectsWithTag("Alien").Length == 18, 2));
        Assert.Contains("sound shot", Game.Lines);
        Assert.Equal(-1.2f, PlayerPrefs.GetFloat("InvaderSpeed"), 4);
    }

    [Fact]
    public void LandingInvadersKillThePlayer()
    {
        Game.Load("InvaderGame", 3);
        // Health is set so high that only the landing invaders can end the player, up to 200
        // seconds.
        Scenes.PlayerHealth.health = 100000;
        Assert.True(Game.RunUntil(() => PlayerPrefs.GetInt("Dead") == 5, 200));
        Assert.Equal(0, Scenes.PlayerHealth.health);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Restart"));
        Game.Run(1);
        Assert.Equal(1, Count("sound ended"));
        Assert.Equal(6, PlayerPrefs.GetInt("InvaderDown"));
    }
}
