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
        Run("click button_moreapps");
        Assert.Contains("play.google.com/store/apps/developer", output.ToString());
        Run("click button_play");
        Assert.Equal(1, Application.loadedLevel);
    }
}
