using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through example/'s scenes and commands, then the rules
/// that the jobs rest on.</summary>
public class GameTests
{
    /// <summary>
    /// Engine.Load clears the objects and coroutines but not PlayerPrefs, Time.timeScale or Screen,
    /// so each test starts from no save, a running clock and 1280x800.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        (Screen.width, Screen.height) = (1280, 800);
    }

    static GameObject Player => GameObject.FindWithTag("Player");

    static int Enemies => GameObject.FindGameObjectsWithTag("Enemy").Length;

    /// <summary>
    /// Matches the label, which for a Box or Button with empty text is its style's field name, such
    /// as GameOver's QuitButton.
    /// </summary>
    static Drawn Shown(string label) => Engine.Drawn.FirstOrDefault(d => d.Label == label);

    static MonoBehaviour[] HudAndControls() => new MonoBehaviour[]
    {
        Player.GetComponent<PlayerGUI>(), Player.GetComponent<vp_SimpleHUD>(), Player.GetComponent<vp_SimpleCrosshair>(),
        GameObject.Find("PlayerControls").GetComponent<DemoFppGameCS>(),
    };

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Assert.True(Host.Do(command), command);
    }

    static void Repeat(string command, int times) => Do(Enumerable.Repeat(command, times).ToArray());

    [Fact]
    public void Starting_a_level_places_the_player_at_a_spawn_point_and_removes_the_spawner()
    {
        Host.Start("Level2");
        var spawnPoints = Enumerable.Range(0, 3).Select(i => GameObject.Find("PlayerSpawnPoint" + i).transform.position);
        Assert.Contains(Player.transform.position, spawnPoints);
        Assert.Null(GameObject.Find("PlayerSpawn"));
        Assert.Equal(new Vector3(0f, 1.699f, 0f), GameObject.Find("FPSCamera").transform.position);
    }

    [Theory]
    [InlineData(null, 3, 1)]
    [InlineData(9, 11, 9)]
    [InlineData(10, 1, 10)]
    public void The_wave_places_one_enemy_more_than_the_saved_level_from_SpawnPoint0_upward(int? saved, int enemies, int savedAfter)
    {
        // The rows: no save gives three enemies and stores Level 1; a saved 9 gives eleven, one on
        // every SpawnPoint; a saved 10 gives one and keeps 10.
        if (saved is int level) PlayerPrefs.SetInt("Level", level);
        Host.Start("Level1");
        var spawnPoints = Enumerable.Range(0, enemies).Select(i => GameObject.Find("SpawnPoint" + i).transform.position);
        // Assert.Equal compares in order, so the enemies must appear in Engine.objects in
        // SpawnPoint order.
        Assert.Equal(spawnPoints, GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.transform.position));
        Assert.Equal(savedAfter, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void The_HUD_shows_the_total_and_the_live_enemies_and_the_full_bars()
    {
        Host.Start("Level1");
        Do("kill");
        // After one kill of three, the only all-digit labels are the total, then the live count,
        // in draw order.
        Assert.Equal(new[] { "3", "2" }, Engine.Drawn.Where(d => d.Label.All(char.IsDigit)).Select(d => d.Label));
        Assert.Equal(340, Shown("BulletProofHealth").Rect.width);
        Assert.Equal(415, Shown("HealthBar").Rect.width);
    }

    [Fact]
    public void At_1920x1080_the_screens_scale_by_1_5_and_1_35_and_clicks_land_there()
    {
        (Screen.width, Screen.height) = (1920, 1080);
        Host.Start("Level1");
        // bph_pos (90, 80, 340, 30) scaled by 1920 / 1280 = 1.5 and 1080 / 800 = 1.35 gives (135,
        // 108, 510, 40.5).
        Assert.Equal(new Rect(135, 108, 510, 40.5f), Shown("BulletProofHealth").Rect);
        Do("click PauseButton");
        // re_pos (540, 280, 200, 70) gives (810, 378, 300, 94.5); Host clicks that rect's centre,
        // which GUI.Button tests against the scaled rect.
        Assert.Equal(new Rect(810, 378, 300, 94.5f), Shown("Resume").Rect);
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_switch_button_selects_the_next_weapon()
    {
        Host.Start("Level1");
        Do("click SwitchButton");
        Assert.Equal("rifle", Player.GetComponent<vp_FPPlayerEventHandler>().CurrentWeaponName.Get());
    }

    [Fact]
    public void The_reload_button_reloads_the_current_weapon()
    {
        Host.Start("Level1");
        var console = new StringWriter();
        // The stub writes its reload message to the console; the starting weapon is the first in
        // the prefab's list.
        Console.SetOut(console);
        Do("click Reload");
        Assert.Contains("Reloaded the pistol", console.ToString());
    }

    [Fact]
    public void Pausing_stops_time_shows_an_ad_and_the_menu_and_turns_the_HUD_and_controls_off()
    {
        Host.Start("Level1");
        var ads = AdsManager.Instance.UnityAds;
        Do("click PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, AdsManager.Instance.UnityAds);
        Assert.NotNull(Shown("Resume"));
        Assert.All(HudAndControls(), behaviour => Assert.False(behaviour.enabled));
    }

    [Fact]
    public void Resume_gives_back_time_the_HUD_and_the_controls()
    {
        Host.Start("Level1");
        Do("click PauseButton", "click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Shown("Resume"));
        Assert.All(HudAndControls(), behaviour => Assert.True(behaviour.enabled));
    }

    [Theory]
    [InlineData(false, "Restart", "Level2", 3)]
    [InlineData(false, "MainMenu", "Loading", 0)]
    [InlineData(true, "NextLevel", "Level2", 6)]
    [InlineData(true, "Restart", "Level2", 3)]
    [InlineData(true, "MainMenu", "Loading", 0)]
    public void The_pause_and_wave_cleared_screens_restart_go_on_or_leave_for_the_main_menu(bool clearWave, string button, string scene, int enemies)
    {
        PlayerPrefs.SetInt("Level", 3);
        Host.Start("Level2");
        // Five kills reach the wave-cleared screen, and the pause button reaches the pause menu;
        // both offer Restart and MainMenu, and only the wave-cleared screen offers NextLevel.
        if (clearWave) Repeat("kill", 5);
        else Do("click PauseButton");
        Do("click " + button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(enemies, Enemies);
    }

    [Fact]
    public void Clearing_the_wave_saves_the_next_level_once_and_shows_an_ad_and_the_wave_cleared_screen()
    {
        Host.Start("Level1");
        var ads = AdsManager.Instance.UnityAds;
        Repeat("kill", 3);
        // wait 1 runs 1 / 0.02 = 50 more frames at time scale 1.
        Do("wait 1");
        // Starting with no save stores Level 1, so clearing the wave stores 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(ads + 1, AdsManager.Instance.UnityAds);
        Assert.NotNull(Shown("Area Cleared!!"));
    }

    [Theory]
    [InlineData(47, 75)]
    [InlineData(200, 0)]
    public void The_wave_cleared_screen_shows_the_accuracy_from_the_bullets_fired(int fired, int accuracy)
    {
        Host.Start("Level1");
        Do("fire " + fired);
        Repeat("kill", 3);
        Assert.NotNull(Shown($"ACCURACY :         {accuracy}%"));
    }

    [Fact]
    public void Hits_take_the_armour_then_the_health_blur_under_150_and_end_the_game_once_both_are_gone()
    {
        Host.Start("Level1");
        var player = Player;
        var gui = player.GetComponent<PlayerGUI>();
        var blur = GameObject.Find("FPSCamera").GetComponent<MotionBlur>();
        var ads = AdsManager.Instance.HeyzapAds;
        // Nine hits take the armour bar from 340 to -20, 40 a hit, with health still full; the
        // next six leave armour at 0 and take 240 from health.
        Repeat("hit", 9);
        Assert.Equal((-20f, 415f), (gui.bph_pos.width, gui.hb_pos.width));
        Repeat("hit", 6);
        Assert.Equal((0f, 175f), (gui.bph_pos.width, gui.hb_pos.width));
        Assert.False(blur.enabled);
        // The next hit brings health below 150.
        Do("hit", "wait 1");
        Assert.True(blur.enabled);
        Assert.InRange(Shown("Hit").Alpha, 0.38f, 0.5f);
        Repeat("hit", 4);
        Assert.True(player.activeSelf);
        Do("hit");
        Assert.False(player.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, AdsManager.Instance.HeyzapAds);
        Assert.NotNull(Shown("GAME OVER"));
    }

    [Fact]
    public void The_hit_flash_starts_full_red_and_fades_out()
    {
        Host.Start("Level1");
        Player.GetComponent<PlayerGUI>().HealthControl();
        // Host.Frames steps one frame at a time, since each command runs three; the alpha goes
        // from 1 to 0.98 after one frame.
        Host.Frames(1);
        Assert.Equal(1f, Shown("Hit").Alpha);
        Host.Frames(1);
        Assert.Equal(0.98f, Shown("Hit").Alpha, 0.001f);
        Do("wait 1");
        Assert.Equal(0f, Shown("Hit").Alpha);
    }

    [Fact]
    public void The_game_over_screen_opens_the_quit_dialog_whose_No_brings_it_back_and_Yes_reloads()
    {
        Host.Start("Level1");
        // 21 hits, as the hit test counts them: 9 + 6 + 1 + 4 + 1.
        Repeat("hit", 21);
        Do("click QuitButton");
        Assert.NotNull(Shown("ARE YOU SURE?"));
        Do("click No");
        Assert.NotNull(Shown("GAME OVER"));
        Do("click QuitButton", "click Yes");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Player);
    }

    [Fact]
    public void Quit_Yes_reloads_the_level_by_its_build_index()
    {
        Host.Start("Level2");
        Repeat("hit", 21);
        Do("click QuitButton", "click Yes");
        // Level2 is build index 2, after Loading and Level1, as Scenes.Register lists them.
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Player.activeSelf);
    }

    [Fact]
    public void Quit_No_with_a_player_gives_back_the_HUD_and_the_controls()
    {
        Host.Start("Level1");
        // Assert.All here only runs the assignment on each one, switching the HUD and controls off
        // by hand.
        Assert.All(HudAndControls(), behaviour => behaviour.enabled = false);
        GameObject.Find("Quit").GetComponent<Quit>().enabled = true;
        // wait 0 runs no frames of its own, but the three frames after it let the enabled Quit
        // start and draw its No button before the click.
        Do("wait 0", "click No");
        Assert.All(HudAndControls(), behaviour => Assert.True(behaviour.enabled));
        Assert.Null(Shown("ARE YOU SURE?"));
    }
}
