/*
 * Registers the scenes by build index and builds each level's objects in code. Register must run
 * before Engine.Load, which looks the builder up by index; Loading builds nothing, and Level1 and
 * Level2 share one builder. Player and Enemy build prefabs that Engine.Asset takes out of the
 * scene, so only their instantiated copies can be found by name or tag.
 */
using UnityEngine;

/// <summary>
/// The scenes and prefabs as the editor's scene files would hold them, built in code through the
/// engine stand-in, with the Rects that the inspector would set for 1280x800.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps the build indexes at 0, 1 and 2 when Host.Start runs again, as it
        // does in every test.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("Loading", () => { }));
        Engine.Scenes.Add(("Level1", Level));
        Engine.Scenes.Add(("Level2", Level));
    }

    static void Level()
    {
        // Three player spawn points at x 0, 10 and 20, then eleven enemy spawn points, SpawnPoint0
        // to SpawnPoint10, at x 0 to 50 in steps of 5 and z 50.
        for (var i = 0; i <= 2; i++) new GameObject("PlayerSpawnPoint" + i).transform.position = new Vector3(10 * i, 0, 0);
        for (var i = 0; i <= 10; i++) new GameObject("SpawnPoint" + i).transform.position = new Vector3(5 * i, 0, 50);
        new GameObject("PlayerSpawn").AddComponent<PlayerSpawn>().Player = Player();
        new GameObject("SpawnPoints").AddComponent<SpawnPoints>().Enemy = Enemy();
        new GameObject("PlayerControls").AddComponent<DemoFppGameCS>();

        // The four screens are built disabled, and Engine.Frame starts and draws a behaviour only
        // once it is enabled.
        var pause = new GameObject("Pause") { tag = "Pause" }.AddComponent<PauseMenu>();
        pause.enabled = false;
        pause.bg_pos = new Rect(340, 150, 600, 500);
        pause.t_pos = new Rect(390, 170, 500, 80);
        pause.re_pos = new Rect(540, 280, 200, 70);
        pause.rt_pos = new Rect(540, 380, 200, 70);
        pause.mm_pos = new Rect(540, 480, 200, 70);

        var next = new GameObject("Next").AddComponent<NextWave>();
        next.enabled = false;
        next.bg_pos = new Rect(340, 100, 600, 600);
        next.a_pos = new Rect(390, 200, 500, 50);
        next.hs_pos = new Rect(390, 260, 500, 50);
        next.nl_pos = new Rect(540, 340, 200, 70);
        next.rt_pos = new Rect(540, 430, 200, 70);
        next.mm_pos = new Rect(540, 520, 200, 70);
        next.t_pos = new Rect(360, 620, 560, 60);

        var gameOver = new GameObject("GameOver").AddComponent<GameOver>();
        gameOver.enabled = false;
        gameOver.bg_pos = new Rect(390, 200, 500, 400);
        gameOver.qb_pos = new Rect(540, 450, 200, 70);

        var quit = new GameObject("Quit").AddComponent<Quit>();
        quit.enabled = false;
        quit.bg_pos = new Rect(390, 250, 500, 300);
        quit.w_pos = new Rect(410, 320, 460, 60);
        quit.y_pos = new Rect(430, 420, 180, 70);
        quit.n_pos = new Rect(670, 420, 180, 70);
    }

    static GameObject Player()
    {
        var player = new GameObject("Player") { tag = "Player" };
        var gui = player.AddComponent<PlayerGUI>();
        gui.te_pos = new Rect(20, 20, 100, 40);
        gui.ce_pos = new Rect(140, 20, 100, 40);
        gui.bp_pos = new Rect(20, 80, 60, 30);
        // The bar widths start at the component's Armour and Life values, read once here.
        gui.bph_pos = new Rect(90, 80, gui.Armour, 30);
        gui.h_pos = new Rect(20, 120, 60, 30);
        gui.hb_pos = new Rect(90, 120, gui.Life, 30);
        gui.sb_pos = new Rect(1100, 500, 150, 80);
        gui.r_pos = new Rect(1100, 600, 150, 80);
        gui.pb_pos = new Rect(1180, 20, 80, 60);
        var hit = player.AddComponent<PLayerHit>();
        // The hit overlay starts off and, when drawn, covers the whole 1280x800 layout.
        hit.enabled = false;
        hit.h_pos = new Rect(0, 0, 1280, 800);
        player.AddComponent<vp_SimpleHUD>();
        player.AddComponent<vp_SimpleCrosshair>();
        player.AddComponent<vp_FPPlayerEventHandler>();
        player.AddComponent<vp_FPWeaponHandler>().Weapons = new[] { "pistol", "rifle", "shotgun" };
        player.AddComponent<DemoFppCharaCS>();
        var camera = new GameObject("FPSCamera");
        // As a child of the player, the camera leaves the scene with it in Engine.Asset and is
        // copied with it by Instantiate.
        camera.transform.parent = player.transform;
        camera.AddComponent<MotionBlur>().enabled = false;
        return Engine.Asset(player);
    }

    static GameObject Enemy()
    {
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        new GameObject("EnemyBody") { tag = "EnemyDetect" }.transform.parent = enemy.transform;
        return Engine.Asset(enemy);
    }
}
