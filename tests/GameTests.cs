/*
 * Plays the example through Game.Command as a user would, then checks scene objects, PlayerPrefs,
 * Time and the GUI record. Each test begins with a load, since Engine.Load clears objects,
 * routines and queued destroys. Time, PlayerPrefs, GUI.drawn and the Application.quitting handlers
 * outlast a load, so a test that reads a PlayerPrefs key sets it first. Commands other than wait
 * run one frame of 1/30 s, and waits turn seconds into frames, so the expected times below are
 * frame counts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests share one class and so run one at a time.
public class GameTests
{
    static GameObject Get(string name) => Engine.objects.Find(o => o.name == name);
    static float Health => Get("Player").GetComponent<player_health>().currentHealth;
    static string Timer => Get("Timertxt").GetComponent<UnityEngine.UI.Text>().text;
    /// <summary>
    /// The first call triggers Game's static constructor, which fills the build list that "load N"
    /// indexes.
    /// </summary>
    static void Run(params string[] commands) { foreach (var c in commands) Game.Command(c); }
    // Game_level_1 with its start screen passed and enemy 1 blown up with its barrel.
    static void Play() => Run("load 2", "click playbutton", "shoot barrel1", "wait 0.1");
    static void AssertControls(bool on)
    {
        Assert.Equal(on, Get("Player").GetComponent<FPSController>().enabled);
        Assert.Equal(on, Get("Player").GetComponent<FPSInputControllerMobile>().enabled);
        Assert.Equal(on, Get("gun").GetComponent<GunHanddle>().enabled);
        Assert.Equal(on, Get("gun").activeSelf);
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so standard error, where Debug.Log writes caught
    /// exceptions, is discarded unless a test sets its own writer.
    /// </summary>
    public GameTests() => Console.SetError(TextWriter.Null);

    [Fact]
    public void Main_menu_opens_and_closes_its_screens()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        var output = new StringWriter();
        Console.SetOut(output);
        Run("load 0");
        Assert.True(Get("main_menu_screen").activeSelf);
        Assert.False(Get("settings_screen").activeSelf);
        Assert.False(Get("exit_screen").activeSelf);
        Run("click button_settings");
        Assert.True(Get("settings_screen").activeSelf);
        Run("click Back_to_main_menu");
        Assert.False(Get("settings_screen").activeSelf);
        Run("click exit_button");
        Assert.True(Get("exit_screen").activeSelf);
        Run("click button_no");
        Assert.False(Get("exit_screen").activeSelf);
        Assert.False(quit);
        Run("click button_yes");
        Assert.True(quit);
        // The stub's OpenURL prints "open " and the link to standard output, which this writer
        // captures.
        Run("click button_moreapps");
        Assert.Contains("play.google.com/store/apps/developer", output.ToString());
        Run("click button_play");
        // Index 1 is Level_selection, which builds nothing.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Level_start_screen_waits_for_play()
    {
        Run("load 4");
        Assert.Equal("1:30", Timer);
        Run("load 2");
        Assert.Equal("2:00", Timer);
        Assert.True(Get("startscreencanvas").activeSelf);
        foreach (var name in new[] { "Player", "pausebutton", "healthbar", "slider", "enemy1", "enemy2", "enemy3", "enemy4", "enemy5" })
            Assert.False(Get(name).activeSelf, name);
        Run("click playbutton");
        Assert.False(Get("startscreencanvas").activeSelf);
        foreach (var name in new[] { "Player", "pausebutton", "healthbar", "slider", "enemy1" })
            Assert.True(Get(name).activeSelf, name);
        foreach (var name in new[] { "enemy2", "enemy3", "enemy4", "enemy5" })
            Assert.False(Get(name).activeSelf, name);
        // Below 120 after one frame, so the test expects the count to begin with the click.
        Assert.True(game_menus_control.time < 120);
    }

    [Fact]
    public void Timer_falls_a_second_a_second_and_fails_the_level_at_zero()
    {
        // PlayerPrefs outlast tests, so the key is reset before the failure is expected to set it
        // to 1.
        PlayerPrefs.SetInt("GameOverAd", 0);
        Play();
        Run("wait 10");
        Assert.Contains(Timer, new[] { "1:50", "1:49" });
        // After the click, the 4 remaining frames of Play plus 300 and 3285 waited make 3589
        // frames, about 119.6 s, short of 120; the next 30 frames pass it.
        Run("wait 109.5");
        Assert.False(Get("level_failed_menu").activeSelf);
        Run("wait 1");
        Assert.True(Get("level_failed_menu").activeSelf);
        Assert.True(Health > 0);
        Assert.Equal(0, Time.timeScale);
        AssertControls(false);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOverAd"));
    }

    [Fact]
    public void Enemy_in_the_open_hits_the_player_and_those_behind_the_wall_do_not()
    {
        Run("load 2", "click playbutton");
        // The test expects one 10-point hit from enemy1, in front of the player, within the
        // click's own frame.
        Assert.Equal(90, Health);
        Assert.Contains("blood1", GUI.drawn);
        Assert.Equal("gunshot1", Get("enemy1").GetComponent<AudioSource>().clip.name);
        Run("wait 0.5");
        Assert.True(Health <= 0);
        Assert.True(Get("level_failed_menu").activeSelf);
        Play();
        var health = Health;
        Run("wait 1");
        Assert.True(Get("enemy2").activeSelf);
        Assert.Equal(health, Health);
        Run("load 2");
        // At (0, -20) the ray to the player runs straight through the wall's centre at z -5.
        Get("enemy1").transform.position = new Vector3(0, 0, -20);
        Run("click playbutton");
        Assert.DoesNotContain("blood1", GUI.drawn);
        // Enemies 2 to 4 are switched on by hand, bypassing the waves, to check that the wall
        // shields the player from each.
        foreach (var n in "234") Get("enemy" + n).SetActive(true);
        Run("wait 1");
        Assert.Equal(100, Health);
        foreach (var n in "1234") Assert.False(Get("MuzzleFlash" + n).activeSelf, "MuzzleFlash" + n);
    }

    [Fact]
    public void Cover_enemies_sit_in_their_windows_and_stand_after()
    {
        Play();
        var animator = Get("enemy2").GetComponent<Animator>();
        Run("wait 6");
        // Exact 0.2 comparisons work because the stub's Animator stores a float at once, ignoring
        // damping.
        Assert.Equal(0.2f, animator.GetFloat("sittingdown"));
        Assert.Equal(0, animator.GetFloat("ShootStraight"));
        Run("wait 5");
        Assert.Equal(0, animator.GetFloat("sittingdown"));
        Assert.Equal(0.2f, animator.GetFloat("ShootStraight"));
        // Killing enemies 2 and 3 brings in the wave with enemy4, which the test expects to shoot
        // up only later.
        Run("shoot barrel2", "wait 0.1", "shoot barrel3", "wait 0.1");
        Assert.False(Get("enemy4").GetComponent<Animation>().IsPlaying("ShootUp"));
        Run("wait 3");
        Assert.True(Get("enemy4").GetComponent<Animation>().IsPlaying("ShootUp"));
    }

    [Fact]
    public void Pause_button_and_escape_stop_the_game_until_resume()
    {
        var log = new StringWriter();
        Console.SetError(log);
        PlayerPrefs.SetInt("Pause", 0);
        Play();
        foreach (var pause in new[] { "click pause_screen_button", "key escape" })
        {
            Run(pause);
            Assert.True(Get("game_pause_menu").activeSelf, pause);
            Assert.Equal(0, Time.timeScale);
            AssertControls(false);
            Run("click resume");
            Assert.False(Get("game_pause_menu").activeSelf);
            Assert.Equal(1, Time.timeScale);
            AssertControls(true);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        // Debug.Log writes exceptions caught from messages to standard error, which this test
        // reads through log.
        Assert.DoesNotContain("NullReferenceException", log.ToString());
        Get("mission_complete_object").SetActive(true);
        Run("key escape");
        Assert.False(Get("game_pause_menu").activeSelf);
        Run("load 2");
        Assert.Equal(1, Time.timeScale);
        // GUI.Button matches the PAUSE label in the next frame's OnGUI, so two such commands pause
        // and then resume.
        Run("gui PAUSE");
        Assert.Equal(0, Time.timeScale);
        Run("gui PAUSE");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level_menus_restart_leave_and_go_on()
    {
        Play();
        Run("wait 1", "click restart");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(100, Health);
        Assert.Equal(120, game_menus_control.time);
        Run("click main_menu");
        Assert.Equal(0, Application.loadedLevel);
        Run("load 2", "click next");
        Assert.Equal("Game_level_2", Application.loadedLevelName);
        // Index 5, Game_level_4, is the last in the build list, and next is expected to stay
        // there.
        Run("load 5", "click next");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void Shot_barrel_explodes_and_its_enemy_gives_way_to_a_ragdoll()
    {
        Run("load 2", "click playbutton");
        Assert.False(Get("explosion1").activeSelf);
        Run("shoot barrel1");
        Assert.True(Get("explosion1").activeSelf);
        // GameObject.Find skips inactive objects, so null holds whether enemy1 was destroyed or
        // only deactivated.
        Assert.Null(GameObject.Find("enemy1"));
        Assert.Equal(20, GameObject.Find("HumanRagdoll_enemy1(Clone)").transform.position.z);
        Run("wait 0.1", "shoot barrel2");
        Assert.Null(GameObject.Find("enemy2"));
        // enemy2 uses die_enemy_on_explosion1, whose ragdoll is expected at z 0, not at its
        // enemy's z -20.
        Assert.Equal(0, GameObject.Find("HumanRagdoll_enemy2(Clone)").transform.position.z);
        Get("barrel3").SendMessage("OnCollisionEnter", new Collision(Get("Player")));
        Assert.False(Get("explosion3").activeSelf);
    }

    [Fact]
    public void Waves_follow_the_ragdolls_and_the_mission_completes_7_s_after_the_last()
    {
        // Both keys are set first because PlayerPrefs outlast tests; completion is expected to
        // turn them to 0 and 1.
        PlayerPrefs.SetInt("L1Lock", 1);
        PlayerPrefs.SetInt("LevelCompleteAd", 0);
        Play();
        Assert.True(Get("enemy2").activeSelf);
        Assert.False(Get("enemy3").activeSelf);
        Run("shoot barrel2", "wait 0.1");
        Assert.True(Get("enemy3").activeSelf);
        Assert.False(Get("enemy4").activeSelf);
        Run("shoot barrel3", "wait 0.1");
        Assert.True(Get("enemy4").activeSelf && Get("enemy5").activeSelf);
        // The shot's frame plus 204 frames make about 6.83 s, too early; 12 more make about 7.23
        // s, past the 7 s.
        Run("shoot barrel5", "wait 6.8");
        Assert.False(Get("mission_complete_object").activeSelf);
        Run("wait 0.4");
        Assert.True(Get("level_complete_menu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        AssertControls(false);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleteAd"));
        Assert.Equal(0, PlayerPrefs.GetInt("L1Lock"));
    }

    [Fact]
    public void Patrolling_enemy_walks_its_waypoints_and_starts_again()
    {
        Play();
        Run("shoot barrel2", "wait 0.1", "shoot barrel3", "wait 0.1");
        var enemy = Get("enemy5").transform;
        var waypoints = new[] { Get("waypoint0").transform.position, Get("waypoint1").transform.position };
        var visits = "";
        // 0.03 s rounds to one frame, so this samples 200 frames, about 6.7 s.
        for (int frame = 0; frame < 200; frame++)
        {
            Run("wait 0.03");
            for (int i = 0; i < 2; i++)
                if (Vector3.Distance(enemy.position, waypoints[i]) < 0.5f && !visits.EndsWith(i.ToString())) visits += i;
        }
        Assert.StartsWith("010", visits);
        Assert.True(Get("enemy5").GetComponent<Animation>().IsPlaying("idle"));
    }
}
