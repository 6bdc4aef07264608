/*
 * Drives the gameplay scene through Program.Run commands and direct Engine.Frame calls, then
 * checks the active objects, the scripts' static values and the sound lines written to standard
 * output. Each test gets a fresh instance. Its constructor resets the static fields, captures the
 * console in speaker and only then rebuilds the scene with Program.Load, so the scene starts from
 * the reset values. Tests often set Packet.gunNum, lives or score directly instead of playing up
 * to them. Showing and One match active objects by name only, so inactive prefabs never count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state: these tests run one at a time.
public class GameTests
{
    /// <summary>
    /// Holds everything written to Console.Out during a test. That is only the sound lines, because
    /// the tests call Program.Run directly and never Print.
    /// </summary>
    readonly StringWriter speaker = new StringWriter();

    public GameTests()
    {
        LivesPlayer.livesValue = 3;
        Score.scoreValue = 0;
        Packet.gunNum = 0;
        mineButton.fire = false;
        // Output is redirected before Load, so sounds from the scene's first frames also land in
        // speaker.
        Console.SetOut(speaker);
        Program.Load();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Program.Run(command));
        }
    }

    // Runs frames until the condition holds, and gives how many it took.
    static int Until(Func<bool> condition)
    {
        int frames = 0;
        // Capped at 1000 frames, or 20 seconds of game time, after which the assertion fails
        // instead of looping forever.
        for (; frames < 1000 && !condition(); frames++)
        {
            Engine.Frame();
        }
        Assert.True(condition());
        return frames;
    }

    static List<GameObject> Showing(string name) => Engine.scene.Where(g => g.name == name && g.activeSelf).ToList();

    /// <summary>
    /// Assert.Single fails unless exactly one active object has the name, so One also proves that
    /// no duplicate is showing.
    /// </summary>
    static GameObject One(string name) => Assert.Single(Showing(name));

    static void AssertAt(float x, float y, GameObject thing)
    {
        // Positions are compared to two decimal places.
        Assert.Equal(x, thing.transform.position.x, 2);
        Assert.Equal(y, thing.transform.position.y, 2);
    }

    [Fact]
    public void GunTurnsToTheMouse()
    {
        Run("click 0 4");
        Assert.Equal(292.5f, One("gun").transform.eulerAngles.z, 1);
        Run("click -6 -5");
        Assert.Equal(180f, One("gun").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void ClickFiresABulletTowardThePointWithItsSound()
    {
        Run("click 0 4", "wait 0.5");
        AssertAt(-3.76f, 2.12f, One("bullet0"));
        Assert.Equal("sound: gunshot", speaker.ToString().Trim());
    }

    [Fact]
    public void PacksAndTimersChangeTheWeapon()
    {
        Run("wait 5", "click 0 4");
        Until(() => Showing("pack").Count == 0);
        Assert.True(Packet.gunNum is 1 or 2 || bulletProjecy.balanced);

        Packet.gunNum = 1;
        Run("wait 0.02", "click 0 4");
        One("bullet1");
        Packet.gunNum = 2;
        Run("wait 0.02", "click 0 4");
        One("bullet2");
        // These two checks bound the return to weapon 0: it is still 2 after 4.9 s more, and 0
        // after a further 0.1 s.
        Run("wait 4.9");
        Assert.Equal(2, Packet.gunNum);
        Run("wait 0.1");
        Assert.Equal(0, Packet.gunNum);
        Packet.gunNum = 1;
        Run("wait 1");
        Assert.Equal(1, Packet.gunNum);

        Run("mine");
        Assert.Empty(Showing("mineButton"));
        Packet.gunNum = 3;
        Run("wait 0.02");
        Assert.True(bulletProjecy.balanced);
        Assert.Equal(0, Packet.gunNum);
        One("mineButton");
    }

    [Fact]
    public void ClickLeavesTheWeaponsEffectAndSound()
    {
        // sounds holds the clip names that follow the first "sound: ", each line ending in a
        // newline; weapon 1 expects "sound: bombLaunch\nsound: bombWhistle\n".
        foreach ((int weapon, string effect, string sounds) in new[] { (0, "muzzleFlash", "gunshot\n"), (1, "bombFlash", "bombLaunch\nsound: bombWhistle\n"), (2, "laserExplosion", "laser\n") })
        {
            speaker.GetStringBuilder().Clear();
            Packet.gunNum = weapon;
            Run("click 0 4");
            // (-5, 1) is the laser dot's position from Program.Gameplay.
            AssertAt(-5f, 1f, One(effect));
            Assert.Equal("sound: " + sounds, speaker.ToString());
        }
    }

    [Fact]
    public void EnemiesComeWhileLivesLast()
    {
        Run("wait 3");
        One("enemy");
        One("wingEnemy");
        LivesPlayer.livesValue = 0;
        Run("wait 6");
        One("enemy");
        One("wingEnemy");
    }

    [Fact]
    public void TwoBulletsOrABombKillAnEnemyAndTheFlagCostsALife()
    {
        // Aims along y = 0, the lane of the ground spawner at (8, 0).
        Run("wait 3", "click 8 0");
        GameObject enemy = One("enemy");
        // The first hit only leaves blood; the enemy is still in the scene.
        Until(() => Showing("blood").Count == 1);
        Assert.Contains(enemy, Engine.scene);
        Run("click 8 0");
        Until(() => Score.scoreValue == 1);
        Assert.DoesNotContain(enemy, Engine.scene);
        One("enemyDeath");

        GameObject wing = Showing("wingEnemy").First();
        // The wing enemy is left alone until it is gone, which costs a life at the flag and adds
        // no score.
        Until(() => !Engine.scene.Contains(wing));
        Assert.Equal(2, LivesPlayer.livesValue);
        Assert.Equal(1, Score.scoreValue);

        enemy = Showing("enemy").First();
        // Once the enemy is near the gun at x = -6, a bomb fired straight down at (-6, -5) kills
        // it.
        Until(() => enemy.transform.position.x < -5.5f);
        Packet.gunNum = 1;
        Run("wait 0.02", "click -6 -5");
        Until(() => Score.scoreValue == 2);
        Assert.DoesNotContain(enemy, Engine.scene);
    }

    [Fact]
    public void BulletsLeaveDustOrWingBloodAndGo()
    {
        Run("click -6 -5");
        // A shot at (-6, -5) sends bullet0 down into the ground, which leaves dust and removes the
        // bullet.
        Until(() => Showing("dust").Count == 1);
        Assert.Empty(Showing("bullet0"));
        // y = 3 is the wing spawner's lane.
        Run("wait 3", "click 8 3");
        Until(() => Showing("wingBlood").Count == 1);
        Assert.Empty(Showing("bullet0"));
    }

    [Fact]
    public void BombExplodesOnTheGround()
    {
        Packet.gunNum = 1;
        Run("wait 0.02", "click -6 -5");
        Until(() => Showing("explosion").Count == 1);
        // The bomb's 1×1 box first overlaps the ground box centred at y = -1 once the bomb's
        // centre drops below 0, because overlap needs |dy| × 2 < 1 + 1; the range allows one frame
        // of fall.
        Assert.InRange(One("explosion").transform.position.y, -0.1f, 0f);
        Assert.Empty(Showing("bullet1"));
    }

    [Fact]
    public void ArrowLeavesWithItsImpulseAndTurnsAlongItsFlight()
    {
        Packet.gunNum = 2;
        Run("wait 0.02", "click 0 1", "wait 0.02");
        Rigidbody2D arrow = One("bullet2").GetComponent<Rigidbody2D>();
        // Impulse 3, then one frame of gravity: 3 - 9.81 × 0.02 = 2.8038.
        Assert.Equal(3f - 9.81f * 0.02f, arrow.velocity.y, 2);
        // The arrow's right vector follows its velocity to within 3°, both at launch and 0.2 s
        // later.
        Assert.InRange(Vector3.Angle(arrow.transform.right, arrow.velocity), 0f, 3f);
        Run("wait 0.2");
        Assert.InRange(Vector3.Angle(arrow.transform.right, arrow.velocity), 0f, 3f);
    }

    [Fact]
    public void ObjectsGoAfterTheirTimeOrOnTouchingAnEnemyTag()
    {
        Run("click 0 4", "wait 0.4");
        One("muzzleFlash");
        // The flash lasts 0.5 s, so it is present after 0.4 s and gone by 0.6 s.
        Run("wait 0.2");
        Assert.Empty(Showing("muzzleFlash"));

        // The wall sits on the shot's line: from the gun at (-6, 1) toward (0, 4), the slope is
        // 3/6, so y = 1 + 2 × 0.5 = 2 at x = -4.
        GameObject wall = new GameObject("wall") { tag = "enemyTag" };
        wall.transform.position = new Vector3(-4f, 2f, 0f);
        wall.AddComponent<Collider2D>();
        Run("click 0 4", "wait 1");
        Assert.Empty(Showing("bullet0"));
    }

    [Fact]
    public void PacksComeAfterFiveSecondsThenEveryEightToTwenty()
    {
        Run("wait 4.9");
        Assert.Empty(Showing("pack"));
        Run("wait 0.1");
        One("pack");
        // The frames counted until a second pack, times 0.02 s, must fall in 8 to 20 s; the 0.01
        // margins allow for the frame step.
        Assert.InRange(Until(() => Showing("pack").Count == 2) * Engine.deltaTime, 7.99f, 19.01f);
    }

    [Fact]
    public void RenderPacketShowsBullet0WhileWeaponOneIsHeld()
    {
        Packet.gunNum = 1;
        Run("wait 0.02");
        GameObject shown = One("bullet0");
        AssertAt(-6f, 3f, shown);
        Run("wait 0.02");
        // Assert.Same shows that the copy is kept across frames rather than replaced.
        Assert.Same(shown, One("bullet0"));
        Packet.gunNum = 2;
        Run("wait 0.04");
        Assert.Empty(Showing("bullet0"));
    }

    [Fact]
    public void MineButtonLaysAMineThatKillsAnEnemy()
    {
        Run("mine");
        // The mine is laid at minePosition (2, 0), on the lane that the ground spawner's enemies
        // walk.
        AssertAt(2f, 0f, One("mine"));
        Assert.Empty(Showing("mineButton"));
        Until(() => Score.scoreValue == 1);
        Assert.Empty(Showing("mine"));
        AssertAt(2f, 0f, One("mineExplosion"));
        One("enemyDeath");
    }

    [Fact]
    public void BarShowsAfterTheFifthHit()
    {
        // Four hits and 2 s leave BAR hidden; the fifth hit shows it.
        Run("click -2 6", "click -2 6", "click -2 6", "click -2 6", "wait 2");
        Assert.Empty(Showing("BAR"));
        Run("click -2 6", "wait 2");
        One("BAR");
    }

    [Fact]
    public void HudShowsLivesAndScore()
    {
        LivesPlayer.livesValue = 2;
        Score.scoreValue = 7;
        Run("wait 0.02");
        // The expected label is spelt with a dotted capital İ, so the text must match that
        // character exactly.
        Assert.Equal("LİVES : 2", One("lives").GetComponent<Text>().text);
        Assert.Equal("SCORE : 7", One("score").GetComponent<Text>().text);
    }

    [Fact]
    public void GameOverShowsThePlayButtonThatStartsOver()
    {
        GameObject gun = One("gun");
        Score.scoreValue = 4;
        // While lives remain, the play button is hidden: Press only runs a frame, and the same gun
        // stays.
        Run("play");
        Assert.Same(gun, One("gun"));

        LivesPlayer.livesValue = 0;
        // Two frames after lives reach 0, the game-over screen replaces the HUD.
        Run("wait 0.04");
        Assert.Equal("SCORE : 4", One("finalScore").GetComponent<Text>().text);
        One("playButton");
        One("imageScore");
        Assert.Empty(Showing("lives"));
        Assert.Empty(Showing("score"));

        // This press rebuilds the scene, so a new gun object exists and the HUD shows 3 lives and
        // a score of 0.
        Run("play");
        Assert.NotSame(gun, One("gun"));
        Assert.Empty(Showing("playButton"));
        Assert.Equal("LİVES : 3", One("lives").GetComponent<Text>().text);
        Assert.Equal("SCORE : 0", One("score").GetComponent<Text>().text);
    }
}
