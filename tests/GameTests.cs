/*
 * Tests the game end to end by feeding command lines to Program.Run, just as typed input would be.
 * Each test then reads the active scene, object counts, HUD texts, labels, script fields and the
 * captured console output. Every test starts from the main menu, and most reach Level1 through a
 * helper. Waits are counted in frames of 0.02 seconds, so 50 steps make one second.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so these tests run one after another in one class.
public class GameTests
{
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one: output goes to a
    /// fresh writer, and Engine.Play reloads MainMenu with time, quit, cursor and held keys reset.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        Engine.Play(Scenes.BuildList());
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    // Level1 loaded from the menu and its first frame played.
    static void Level1()
    {
        // The press only asks for a scene change, which happens at the end of the first step; the
        // second step runs the new scene's Start and Update.
        Run("press startgame", "step", "step");
    }

    static void StepUntil(Func<bool> done, int most = 500)
    {
        // done is checked before each frame and once more at the end, so a condition not met
        // within most frames (500 frames are ten seconds) fails the test.
        for (int i = 0; i < most && !done(); i++)
        {
            Run("step");
        }
        Assert.True(done());
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Only objects in the scene are counted, so the prefabs made by Scenes.Card never are.
    /// </summary>
    static int Count(string name) { return Engine.objects.Count(obj => obj.name == name); }

    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    static string Scene() { return SceneManager.GetActiveScene().name; }

    static object Field(GameObject enemy, string name)
    {
        // The value comes back boxed and Assert.Equal compares it as an object, so the expected
        // value must have the field's own type, such as 20f for a float.
        return typeof(Enemy).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(enemy.GetComponent<Enemy>());
    }

    static void Near(string name, float x, float z)
    {
        Vector3 at = Find(name).transform.position;
        // Height is ignored, and x and z may each be off by less than 0.5.
        Assert.True(Math.Abs(at.x - x) < 0.5f && Math.Abs(at.z - z) < 0.5f, name + " at " + at);
    }

    [Fact]
    public void MenuStartLoadsLevel1()
    {
        Run("press startgame", "step");
        Assert.Equal("Level1", Scene());
    }

    [Fact]
    public void EndScreenReturnsToMenu()
    {
        SceneManager.LoadScene(2);
        Run("step");
        Assert.Equal("End", Scene());
        Run("press gotomenu", "step");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void HeroWalksShowsHealthAndQuits()
    {
        Level1();
        Run("hold w", "step 50", "hold d", "step 10", "hold a", "step 20", "hold s", "step 10");
        // Net of the held keys, z walks 40 frames and x walks -10 frames, so reaching (-1, 4)
        // means 5 units a second; the camera stays 1 unit ahead in z.
        Near("Hero", -1, 4);
        Near("Main Camera", -1, 5);
        Assert.Equal("100", Text("HP"));
        Run("hold escape", "step");
        Assert.True(Application.quit);
    }

    [Fact]
    public void MouseAimsCameraAndMUnlocksCursor()
    {
        Level1();
        Run("mouse 10 -5", "step");
        Assert.Equal(new Vector3(12, 20, 0), Find("Main Camera").transform.eulerAngles);
        Assert.True(Screen.lockCursor);
        Run("hold m", "step");
        Assert.False(Screen.lockCursor);
    }

    [Fact]
    public void PitchStaysWithinLimits()
    {
        Level1();
        Run("mouse 0 -100", "step");
        Assert.Equal(45, Find("Main Camera").transform.eulerAngles.x);
        Run("mouse 0 100", "step");
        Assert.Equal(-30, Find("Main Camera").transform.eulerAngles.x);
    }

    [Fact]
    public void EachCardThrowsFromCameraAndCountsAmmo()
    {
        Level1();
        Run("click", "step", "click", "step");
        Assert.Equal(2, Count("Clubs"));
        Near("Clubs", 0, 1.4f);
        Run("hold 2", "click", "step");
        // One click with key 2 puts five Diamonds in the scene, and AMMO1 then reads 9; AMMO2
        // follows the Hearts and AMMO3 the exploding card.
        Assert.Equal(5, Count("Diamonds"));
        Assert.Equal("9", Text("AMMO1"));
        Run("hold 3", "click", "step");
        Assert.Equal(1, Count("Hearts"));
        Assert.Equal("4", Text("AMMO2"));
        Run("hold 4", "step 10", "click", "step");
        Assert.Equal(1, Count("SpadeSplosion"));
        Assert.Equal("9", Text("AMMO3"));
    }

    [Fact]
    public void EmptyWeaponThrowsNothing()
    {
        Level1();
        Run("hold 3");
        for (int i = 0; i < 6; i++)
        {
            Run("click", "step");
        }
        Assert.Equal(5, Count("Hearts"));
        Assert.Equal("0", Text("AMMO2"));
    }

    [Fact]
    public void HeartsHealHeroUpTo100()
    {
        Level1();
        Hero.health = 90;
        Run("hold 3", "click", "step", "click", "step", "click", "step");
        Assert.Equal(100, Hero.health);
    }

    [Fact]
    public void EnemiesPatrolTheirDirections()
    {
        Level1();
        // At the 10 units a second that these positions imply, 24 frames cover 4.8 units, which is
        // inside Near's tolerance of the 5 units expected.
        Run("step 24");
        Near("Enemy0", -15, 30);
        Near("Enemy1", 0, 15);
        Near("Enemy2", 10, 35);
        Run("step 50");
        Near("Enemy0", -25, 30);
        Near("Enemy1", 0, 25);
        Near("Enemy2", 20, 35);
        Run("step 50");
        Near("Enemy0", -25, 40);
        Run("step 50");
        Near("Enemy0", -15, 40);
    }

    [Fact]
    public void EnemyChasesHeroInReachAndKeepsWiderRange()
    {
        Level1();
        Run("hold w");
        StepUntil(() => Hero.health < 100);
        // Engine physics pushes any two bodies closer than 1 unit back to 1 unit apart, hence the
        // bound of 1.01.
        Assert.True(Vector3.Distance(Find("Hero").transform.position, Find("Enemy1").transform.position) <= 1.01f);
        Assert.Equal(20f, Field(Find("Enemy1"), "proximity"));
    }

    [Fact]
    public void DiamondsKillEnemyWithSound()
    {
        Level1();
        // The enemy is kept before it leaves the scene, so its fields can still be read once Find
        // gives null; its legs leave with it, which leaves two LegL.
        GameObject enemy = Find("Enemy1");
        Run("hold 2", "click");
        StepUntil(() => Find("Enemy1") == null);
        Assert.Equal(-25, Field(enemy, "health"));
        Assert.Contains("EnemyDeath plays", output.ToString());
        Assert.Equal(2, Count("LegL"));
        Assert.Equal(0, Count("Diamonds"));
    }

    [Fact]
    public void ClubsHurtAndHeartsHealEnemy()
    {
        Level1();
        Run("click", "step");
        StepUntil(() => Count("Clubs") == 0);
        Assert.Equal(90, Field(Find("Enemy1"), "health"));
        Run("hold 3", "click", "step");
        StepUntil(() => Count("Hearts") == 0);
        Assert.Equal(95, Field(Find("Enemy1"), "health"));
    }

    [Fact]
    public void ExplodingCardThrowsFiveSpadesOnFirstContact()
    {
        Level1();
        Run("hold 4", "click", "step");
        StepUntil(() => Count("SpadeSplosion") == 0);
        Assert.Equal(5, Count("Spades"));
        Assert.Equal(95, Field(Find("Enemy1"), "health"));
    }

    [Fact]
    public void GameOverFiresOnceAndMenuLoadsTwoSecondsLater()
    {
        Level1();
        Run("hold w");
        StepUntil(() => Engine.labels.Contains("GAMEOVER"));
        // 99 more steps plus one make 100 frames, which is two seconds after the frame that showed
        // the label.
        Run("step 99");
        Assert.Equal("Level1", Scene());
        Run("step");
        Assert.Equal("MainMenu", Scene());
        Assert.Single(Regex.Matches(output.ToString(), "PlayerDeath plays"));
    }

    [Fact]
    public void HeroReachingCoffeeLoadsEndTwoSecondsLater()
    {
        Level1();
        Run("hold 2", "click");
        StepUntil(() => Find("Enemy1") == null);
        Run("hold w");
        StepUntil(() => Engine.labels.Contains("LEVEL COMPLETE"), 1000);
        Run("step 99");
        Assert.Equal("Level1", Scene());
        Run("step");
        Assert.Equal("End", Scene());
    }

    [Fact]
    public void CardTouchingCoffeeDoesNotFinishLevel()
    {
        Level1();
        Run("hold 2", "click");
        StepUntil(() => Find("Enemy1") == null);
        Run("hold 1", "mouse 0 1", "click");
        StepUntil(() => Find("Coffee").transform.position.z > 45);
        Run("step 100");
        Assert.Empty(Engine.labels);
        Assert.Equal("Level1", Scene());
    }

    [Fact]
    public void LegsSwingOppositeWaysAndTurnEachSecond()
    {
        Level1();
        Run("step 49");
        // Level1() already played one Level1 frame, so 49 more make 50, which is one second; the
        // last argument is the number of decimal places compared.
        Assert.Equal(96, Find("LegL").transform.eulerAngles.x, 2);
        Assert.Equal(-96, Find("LegR").transform.eulerAngles.x, 2);
        Run("step 50");
        Assert.Equal(0, Find("LegL").transform.eulerAngles.x, 2);
    }
}
