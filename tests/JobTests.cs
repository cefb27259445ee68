/*
 * xUnit checks of the game's behaviour, driven as a player would drive it, through Host.Command,
 * or through Engine.Frame directly where a single fixed step matters. Most tests start with Begin,
 * which loads SampleScene with a fixed random seed and puts back the statics that a load does not
 * rebuild. They then spawn active copies of the scene's inactive templates near the player. Each
 * "run N" is N frames of 1/60 s, so 60 frames are one second of game time at time scale 1, split
 * into fixed steps of 0.02 s.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so these run one at a time, in one class.
public class JobTests
{
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    static int Count(string name) => Engine.objects.Count(o => o.name == name);
    static Vector3 At(string name) => Find(name).transform.position;
    static player Hero => Find("player").GetComponent<player>();
    static Slider Bar(string name) => Find(name).GetComponent<Slider>();

    static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Host.Command(command);
    }

    /// <summary>A new game, the mouse 10 units right of the player, the king far off, and spawn
    /// places that are the same each run, away from the player.</summary>
    static void Begin()
    {
        // A previous test may have clicked Exit; with the flag still set, Host.Run would stop
        // before running any frame.
        Application.quitRequested = false;
        Random.InitState(1);
        // Input is static, so it survives the load. With the camera at the origin and a 1280 × 720
        // screen, x 840 maps to (840 − 640) / 20 = 10 units right, and y 360 maps to the centre
        // line.
        Run("move 0 0", "mouse 840 360");
        Host.Load("SampleScene");
        // Game over and pause leave these statics changed across a scene load, so they are set
        // back after it.
        Time.timeScale = 1;
        PauseMenu.gameİspaused = false;
        // The load's second frame has already run the scene's scripts, so the king and its
        // detector are put back at (30, 17), where the scene makes them.
        Find("king").transform.position = Find("kingdetector").transform.position = new Vector3(30, 17);
    }

    static GameObject Spawn(string template, float x, float y = 0)
    {
        var copy = Object.Instantiate(Find(template));
        copy.transform.position = new Vector3(x, y);
        return copy;
    }

    [Fact]
    public void MainMenuPlayLoadsTheGameAndExitQuits()
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        Application.quitRequested = false;
        Host.Load("mainmenu");
        Run("click Play");
        Assert.Contains("(sound) click", output.ToString());
        Assert.Equal("SampleScene", Engine.scene);
        Host.Load("mainmenu");
        Run("click Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HeldAxisMovesThePlayerWhoFacesTheMouse()
    {
        Begin();
        Run("move 1 0", "run 30");
        Assert.InRange(At("player").x, 2, 3);
        // The mouse at (640, 560) is the world point (0, 10). The angle of the player's up axis
        // must equal the direction from the player to that point, to three decimals.
        Run("move 0 0", "mouse 640 560", "run 3");
        var p = At("player");
        var up = Find("player").transform.up;
        Assert.Equal(System.Math.Atan2(10 - p.y, -p.x), System.Math.Atan2(up.y, up.x), 3);
    }

    [Fact]
    public void FireSendsABulletAlongTheAimUntilAWall()
    {
        Begin();
        // The first of the three frames consumes the fire press. The bullet, 0.3 wide, overlaps
        // the right wall (x 32 to 34) once |x − 33| < (2 + 0.3) / 2, that is x > 31.85. At 20
        // units per second from near x 0 that takes about 1.6 s, which falls between the checks at
        // 90 frames and at 120 frames.
        Run("run 1", "fire", "run 3");
        var bullet = Find("bullet(Clone)");
        var velocity = bullet.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(20, velocity.x, 3);
        Assert.Equal(0, velocity.y, 3);
        Run("run 90");
        Assert.Contains(bullet, Engine.objects);
        Run("run 30");
        Assert.DoesNotContain(bullet, Engine.objects);
    }

    [Fact]
    public void DashMovesThePlayerForStaminaThatComesBack()
    {
        Begin();
        Assert.Equal((100, 100), (Bar("StaminaBar").value, Bar("StaminaBar").maxValue));
        Run("move 1 0", "run 1");
        var x = At("player").x;
        Run("dash", "run 2");
        Assert.True(At("player").x - x > 4);
        // Each dash here costs 20 stamina, so four dashes take it from 100 to 20. The fifth, as
        // the next lines check, neither moves the player nor spends any.
        Assert.Equal(80, Hero.currentstamina);
        Assert.Equal(80, Bar("StaminaBar").value);
        Run("dash", "run 2", "dash", "run 2", "dash", "run 2");
        Assert.Equal(20, Hero.currentstamina);
        x = At("player").x;
        Run("dash", "run 2");
        Assert.True(At("player").x - x < 1);
        Assert.Equal(20, Hero.currentstamina);
        Run("run 660");
        Assert.Equal(100, Hero.currentstamina);
        Assert.Equal(100, Bar("StaminaBar").value);
    }

    [Fact]
    public void BarsFollowThePlayer()
    {
        Begin();
        // The bar is tilted first, so the check proves that its script sets the angle back to 0
        // rather than never having turned it.
        Find("HealthBar").transform.rotation = new Quaternion { angle = 30 };
        Run("move 1 1", "mouse 0 0", "run 20");
        var p = At("player");
        Assert.Equal(new Vector3(p.x, p.y + 1), At("HealthBar"));
        Assert.Equal(0, Find("HealthBar").transform.rotation.angle);
        Assert.Equal(new Vector3(p.x - 2, p.y), At("StaminaBar"));
    }

    [Fact]
    public void WavesSpawnInsideTheFieldAndHealersInTurn()
    {
        Begin();
        var spawns = Find("spawner").GetComponent<spawner>();
        spawns.starttBetweenHealer = 1;
        Run("run 2");
        Assert.Equal(1, Count("healer(Clone)"));
        Run("run 62");
        Assert.Equal(2, Count("healer(Clone)"));
        // A tiny enemy timer brings a wave at the spawner's next chance, so the loop runs single
        // frames until the first enemy appears. Each wave is then checked to bring one enemy and
        // one skeleton inside the ±32 × ±18 field.
        spawns.spawntimeEnemy = 0.01f;
        while (Find("enemy(Clone)") == null)
            Run("run 1");
        foreach (var name in new[] { "enemy(Clone)", "skeleton(Clone)" })
        {
            Assert.Equal(1, Count(name));
            Assert.InRange(At(name).x, -32, 32);
            Assert.InRange(At(name).y, -18, 18);
        }
        Assert.Equal(0.3f, spawns.spawntimeEnemy);
        while (Count("enemy(Clone)") < 2)
            Run("run 1");
        Assert.Equal(2, Count("skeleton(Clone)"));
        Assert.Equal(0.3f - 2 / 60f, spawns.spawntimeEnemy, 4);
    }

    [Fact]
    public void ChasersCloseInHoldAndBackOff()
    {
        Begin();
        // The host gives this chaser speed 2, stop distance 8 and retreat distance 4. From x 20,
        // about one second (61 frames) brings it to about 18. At 6, between 4 and 8, it holds and
        // sets the shared shooting flag. At 2, inside 4, it backs away.
        var foe = Spawn("enemy", 20);
        Run("run 61");
        Assert.Equal(18, foe.transform.position.x, 1);
        foe.transform.position = new Vector3(6, 0);
        Run("run 30");
        Assert.Equal(6, foe.transform.position.x);
        Assert.True(folowTarget.shooting);
        foe.transform.position = new Vector3(2, 0);
        Run("run 30");
        Assert.True(foe.transform.position.x > 2.5f);
    }

    [Fact]
    public void EnemyInRangeFiresFireballsThatHurt()
    {
        Begin();
        // At 6 the enemy is inside its stop distance of 8, so it holds and fires toward the player
        // at the origin, which gives the negative x velocity. One hit takes health from 100 to 80.
        Spawn("enemy", 6).GetComponent<enemy>().startTimebtwShots = 0.5f;
        Run("run 40");
        var fireball = Find("fireball(Clone)");
        Assert.True(fireball.GetComponent<Rigidbody2D>().velocity.x < 0);
        while (Engine.objects.Contains(fireball))
            Run("run 1");
        Assert.Equal(80, player.currenthealth);
        Assert.Equal(80, Bar("HealthBar").value);
    }

    [Fact]
    public void SkeletonBitesAndHitsWhileAChaserIsInRange()
    {
        Begin();
        Spawn("skeleton", 0.9f);
        // A frame whose length equals the fixed step runs exactly one fixed step. So the skeleton
        // at 0.9, whose box of 1 overlaps the player's once |dx| < 1, has met the player after a
        // single physics step.
        Engine.Frame(Time.fixedDeltaTime);
        Assert.Equal(40, player.currenthealth);
        Spawn("enemy", 6);
        Engine.Frame(Time.fixedDeltaTime);
        Engine.Frame(Time.fixedDeltaTime);
        Assert.Equal(30, player.currenthealth);
    }

    [Fact]
    public void BulletKillsScoreWhileThePlayerLives()
    {
        Begin();
        foreach (var target in new[] { "enemy", "skeleton" })
        {
            var foe = Spawn(target, 5);
            Run("run 1", "fire", "run 30");
            Assert.DoesNotContain(foe, Engine.objects);
            Assert.Null(Find("bullet(Clone)"));
        }
        Assert.Equal("Score :2", Find("Score").GetComponent<Text>().text);
        // With the player dead, the enemy is still removed within 300 frames but adds no score. A
        // reload then shows the score text at 0.
        player.currenthealth = 0;
        Spawn("enemy", 5);
        Run("run 1", "fire", "run 300");
        Assert.Null(Find("enemy(Clone)"));
        Assert.Equal(2, ScoreScript.scoreValue);
        Host.Load("SampleScene");
        Assert.Equal("Score :0", Find("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void HealerHealsAndIsUsedUp()
    {
        Begin();
        player.currenthealth = 70;
        var healer = Spawn("healer", 0);
        Run("run 2");
        Assert.Equal(90, player.currenthealth);
        Assert.DoesNotContain(healer, Engine.objects);
        Spawn("healer", 0);
        Run("run 2");
        Assert.Equal(100, player.currenthealth);
        Assert.Equal(100, Bar("HealthBar").value);
    }

    [Fact]
    public void BossModeLeavesTheKingWhoseDetectorHitsOnce()
    {
        Begin();
        ScoreScript.scoreValue = 100;
        var foe = Spawn("enemy", 20);
        Run("run 2");
        Assert.DoesNotContain(foe, Engine.objects);
        Spawn("skeleton", 5);
        Run("run 1", "fire", "run 30");
        Assert.Equal(101, ScoreScript.scoreValue);
        foe = Spawn("enemy", 20);
        Run("run 2");
        Assert.DoesNotContain(foe, Engine.objects);
        var king = Find("king");
        king.transform.position = new Vector3(10, 0);
        for (int i = 0; i < 4; i++)
            Run("fire", "run 10");
        Run("run 40");
        Assert.Contains(king, Engine.objects);
        Run("fire", "run 50");
        Assert.DoesNotContain(king, Engine.objects);

        Begin();
        Find("king").transform.position = new Vector3(2, 0);
        Run("run 3");
        Assert.Equal(0, player.currenthealth);
        Assert.Null(Find("kingdetector"));
    }

    [Fact]
    public void GameOverShowsThePointsInSlowMotionAndItsButtonsWork()
    {
        Begin();
        ScoreScript.scoreValue = 7;
        // Death sets the time scale to 0.1 and fills the points line from the score. Restart and
        // Main menu both return the time scale to 1.
        Hero.TakeDamage(100);
        Run("run 2");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal("7 POINTS", Find("GameOverScreen").GetComponent<gameoverscreen>().pointsText.text);
        Run("click Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, player.currenthealth);
        Hero.TakeDamage(100);
        Run("run 2", "click Main menu");
        Assert.Equal("mainmenu", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        Begin();
        Hero.TakeDamage(100);
        Run("run 2", "click Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapePausesAndThePanelUnpauses()
    {
        Begin();
        // At time scale 0 game time stands still and deltaTime is 0, so no fixed step runs and the
        // held axis cannot move the player from x 0.
        Run("esc", "run 1", "move 1 0", "run 30");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0, At("player").x);
        Run("esc", "run 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        foreach (var (button, scene) in new[] { ("Resume", "SampleScene"), ("Restart", "SampleScene"), ("Main menu", "mainmenu") })
        {
            Run("esc", "run 1", "click " + button);
            Assert.Equal(1, Time.timeScale);
            Assert.False(PauseMenu.gameİspaused);
            Assert.Equal(scene, Engine.scene);
        }
    }

    [Fact]
    public void RulesTheJobsRestOn()
    {
        // The healer's boundary: at 80 it heals 20, above 80 it restores the maximum.
        Begin();
        // Raising maxHealth to 150 tells the two cases apart. From 80, a heal of 20 gives 100.
        // From 81, a heal of 20 would give 101, so 150 shows a full restore.
        Hero.maxHealth = 150;
        foreach (var (before, after) in new[] { (80, 100), (81, 150) })
        {
            player.currenthealth = before;
            Spawn("healer", 0);
            Run("run 2");
            Assert.Equal(after, player.currenthealth);
        }
        // An enemy out of range does not fire.
        Begin();
        // At x 20 the enemy is beyond its stop distance of 8, and one second at speed 2 brings it
        // only to about 18. So even with 0.1 s between shots, nothing is fired.
        Spawn("enemy", 20).GetComponent<enemy>().startTimebtwShots = 0.1f;
        Run("run 60");
        Assert.Null(Find("fireball(Clone)"));
    }
}
