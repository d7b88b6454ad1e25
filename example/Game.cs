// The start: plays the Unity editor's and player's part. It makes the build list's scenes in code, reads one
// command a line from standard input, runs a frame of 1/30 s after each and prints what the screen shows.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build index follows insertion order: 0 is Main_menu, 1 is Level_selection, which builds nothing,
/// and 2 to 5 are Game_level_1 to Game_level_4, all built by Level.
/// </summary>
public static class Game
{
    /// <summary>
    /// Screen objects that Show names while they are active; no other object appears in its line.
    /// </summary>
    static readonly string[] screens = { "main_menu_screen", "settings_screen", "exit_screen", "startscreencanvas", "pausebutton", "healthbar", "slider", "game_pause_menu", "level_complete_menu", "level_failed_menu", "mission_complete_object" };

    static Game()
    {
        SceneManager.buildList.Add(("Main_menu", MainMenu));
        SceneManager.buildList.Add(("Level_selection", () => { }));
        for (int i = 1; i <= 4; i++) SceneManager.buildList.Add(("Game_level_" + i, Level));
    }

    /// <summary>
    /// A command that throws is reported on standard error before its frame loop, so no frame runs
    /// for it, yet its Show line is still printed; the quitting flag is checked only after that
    /// line is out.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Engine.Load(0);
        string line;
        while (!quit && (line = System.Console.ReadLine()) != null)
        {
            try { Command(line); }
            catch (System.Exception e) { System.Console.Error.WriteLine(line + ": " + e.Message); }
            System.Console.WriteLine(Show());
        }
    }

    public static void Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        int frames = 1;
        switch (words[0])
        {
            case "click":
                // Takes the first behaviour, in creation order and inactive ones included, whose
                // class has a public method of that name, then messages its whole object, so every
                // behaviour there with a method of that name runs it; no match makes First throw.
                Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).First(b => b.GetType().GetMethod(arg) != null).gameObject.SendMessage(arg);
                break;
            case "key":
                // Case is ignored, so "key escape" gives KeyCode.Escape; Frame clears held keys at
                // its end, so the key lasts for this one frame.
                Input.held.Add(System.Enum.Parse<KeyCode>(arg, true));
                break;
            case "gui":
                GUI.clicked = arg;
                break;
            case "shoot":
                // The clone of the inactive AS_Bullet template is active and tagged like it; the
                // target must be active for GameObject.Find, and the bullet's queued destroy is
                // carried out at the end of the frame below.
                var bullet = GameObject.Instantiate(Engine.objects.Find(o => o.name == "AS_Bullet"));
                GameObject.Find(arg).SendMessage("OnCollisionEnter", new Collision(bullet));
                GameObject.Destroy(bullet);
                break;
            case "wait":
                // Thirty frames a second, rounded: 0.1 gives 3 frames, 0.03 gives 1, and zero or
                // less gives none; the invariant culture keeps the decimal point fixed.
                frames = (int)System.Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 30);
                break;
            case "load":
                Engine.Load(int.Parse(arg));
                break;
            default:
                throw new System.ArgumentException("commands: click HANDLER, key KEY, gui LABEL, shoot NAME, wait SECONDS, load N");
        }
        // Frame multiplies each 1/30 s by Time.timeScale, so at 0 Update still runs while game
        // time stands still.
        for (int i = 0; i < frames; i++) Engine.Frame(1 / 30f);
    }

    /// <summary>
    /// Gives "scene | active screens | timer T | health H | gui labels | timeScale S"; timer and
    /// health show only in scenes with a Text, which Level makes along with the player's
    /// player_health.
    /// </summary>
    public static string Show()
    {
        var shown = Engine.objects.Where(o => o.activeSelf && screens.Contains(o.name)).Select(o => o.name);
        var line = Application.loadedLevelName + " | " + string.Join(" ", shown);
        var timer = Engine.objects.Select(o => o.GetComponent<Text>()).FirstOrDefault(t => t != null);
        var health = Engine.objects.Select(o => o.GetComponent<player_health>()).FirstOrDefault(h => h != null);
        if (timer != null) line += " | timer " + timer.text + " | health " + health.currentHealth;
        return line + " | gui " + string.Join(" ", GUI.drawn) + " | timeScale " + Time.timeScale;
    }

    /// <summary>
    /// Each GameObject joins Engine.objects on construction, so the order of Make calls sets the
    /// order of Start, Update and OnGUI and which match Find returns.
    /// </summary>
    static GameObject Make(string name, bool active = true, float x = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        o.transform.position = new Vector3(x, 0, z);
        return o;
    }

    static void MainMenu()
    {
        var menu = Make("main_menu").AddComponent<main_menu_controls>();
        menu.main_menu_screen = Make("main_menu_screen");
        menu.settings_screen = Make("settings_screen");
        menu.exit_screen = Make("exit_screen");
    }

    // One layout for the four levels: enemy 1 in the open before the player, the others behind a wall.
    static void Level()
    {
        var player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.AddComponent<player_health>();
        var gun = Make("gun");
        var menus = Make("game_menus").AddComponent<game_menus_control>();
        menus.player = player;
        menus.gun = gun;
        menus.fcontroller = player.AddComponent<FPSController>();
        menus.fpinputcontroller = player.AddComponent<FPSInputControllerMobile>();
        menus.gunhandle = gun.AddComponent<GunHanddle>();
        menus.game_pause_menu = Make("game_pause_menu");
        menus.level_complete_menu = Make("level_complete_menu");
        menus.level_failed_menu = Make("level_failed_menu");
        menus.Timertxt = Make("Timertxt").AddComponent<Text>();
        var start = Make("startupscreen").AddComponent<startupscreen>();
        start.player = player;
        start.pausebutton = Make("pausebutton");
        start.healthbar = Make("healthbar");
        start.startscreencanvas = Make("startscreencanvas");
        start.startupcamera = Make("startupcamera");
        start.slider = Make("slider");
        start.enemies_activation = Make("enemies_activation");
        Make("game_controll").AddComponent<Game_Controll_Script>();
        Make("AS_Bullet", false);
        // A ray from an enemy at z -20 to the player at the origin meets this sphere first: from
        // enemy2 at x -4 it passes about 1 unit from the centre, inside radius 4.
        Make("wall", true, 0, -5).AddComponent<Collider>().radius = 4;
        var waves = start.enemies_activation.AddComponent<activate_enemies>();
        waves.disableobject = Make("mission_complete_object", false);
        waves.enemy1 = Enemy<enemy_updated_AI>(1, 0, 20, player);
        waves.enemy2 = Enemy<Enemy_Script_AI_with_cover2>(2, -4, -20, player);
        waves.enemy3 = Enemy<Enemy_Script_AI_with_cover3>(3, 4, -20, player);
        waves.enemy4 = Enemy<Enemy_Script_AI_with_cover4>(4, -8, -20, player);
        waves.enemy5 = Enemy<Enemy_Script_AI_with_cover2>(5, 0, -20, player);
        waves.enemy5.AddComponent<Patrollingscript>().waypoint = new[] { Make("waypoint0", true, -3, -23).transform, Make("waypoint1", true, 3, -23).transform };
    }

    static GameObject Enemy<T>(int n, float x, float z, GameObject player) where T : MonoBehaviour, new()
    {
        var enemy = Make("enemy" + n, false, x, z);
        // CharacterController derives from Collider, so enemy5 still counts for Physics.Raycast.
        if (n == 5) enemy.AddComponent<CharacterController>();
        else enemy.AddComponent<Collider>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Animation>();
        enemy.AddComponent<AudioSource>();
        // dynamic binds at run time, so T must have accessible fields enemy, Enemy, player1,
        // MuzzleFlash, Screen_Blood_Texture and gunShot of fitting types, or a
        // RuntimeBinderException is thrown.
        dynamic ai = enemy.AddComponent<T>();
        ai.enemy = enemy.transform;
        ai.Enemy = enemy;
        ai.player1 = player;
        ai.MuzzleFlash = Make("MuzzleFlash" + n);
        ai.Screen_Blood_Texture = new Texture { name = "blood" + n };
        ai.gunShot = new AudioClip { name = "gunshot" + n };
        var barrel = Make("barrel" + n, true, x + 2, z).AddComponent<explosive_barrel>();
        barrel.particlesystem = Make("explosion" + n);
        // Only enemy2 gets die_enemy_on_explosion1; its explosion is the same object its barrel
        // holds.
        dynamic die = n == 2 ? enemy.AddComponent<die_enemy_on_explosion1>() : enemy.AddComponent<die_enemy_on_explosion>();
        die.ragdoll = Make("HumanRagdoll_enemy" + n, false);
        die.enemy1 = enemy;
        die.particles = barrel.particlesystem;
        return enemy;
    }
}
