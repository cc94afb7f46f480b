/*
 * Shows the wave-cleared screen. On first enable it switches off the player's GUI, HUD, crosshair
 * and input. Each frame it then reads the player's shot count to derive accuracy, and it draws the
 * results with three buttons. Main menu loads the Loading scene. Restart and next level both
 * reload the current scene by name and destroy the player, and only restart first writes 0 to the
 * saved Level key.
 */
using UnityEngine;

public class NextWave : MonoBehaviour {

    public GameObject Player;
    public GameObject Controls;
    public GameObject Quit;
    public GUIStyle Title;
    public Rect t_pos;
    public GUIStyle Accuracy;
    public Rect a_pos;
    public GUIStyle HeadShots;
    public Rect hs_pos;
    public GUIStyle BackGround;
    public Rect bg_pos;
    public GUIStyle MainMenu;
    public Rect mm_pos;
    public GUIStyle Restart;
    public Rect rt_pos;
    public GUIStyle NextLevel;
    public Rect nl_pos;
    private float native_width = 1280f;
    private float native_height = 800f;
    public int BulletsFired;
    public int AccuracyNo;
    public int HeadShot ;
        
    // Use this for initialization
    void Start () {
        Player = GameObject.FindWithTag("Player");
        Controls = GameObject.Find("PlayerControls");
        Player.GetComponent<PlayerGUI>().enabled = false;
        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        Controls.GetComponent<DemoFppGameCS>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        Quit = GameObject.Find("Quit");
	}
	
	// Update is called once per frame
	void Update () {
       BulletsFired = Player.GetComponent<DemoFppCharaCS>().BulletsFired;
       // Accuracy counts down from 188 shots with integer division. For example, 47 shots fired
       // gives (141 * 100) / 188 = 75. More than 188 shots gives 0.
       AccuracyNo = Mathf.Max(0, ((188 - BulletsFired) * 100) / 188);
       
	}
    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        // Rects are laid out for 1280x800 and scaled per axis. At 1920x1200 both factors are 1.5,
        // so a rect at x=100 draws at x=150.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        
        GUI.Box(bg_pos,"Area Cleared!!",BackGround);
   
        GUI.Box(t_pos , "*YOUR CURRENT PROGRESS WILL BE LOST IF YOU WILL LEAVE THE GAME" , Title);
        GUI.Box(a_pos, "ACCURACY :         "+AccuracyNo.ToString() + "%" , Accuracy);
        GUI.Box(hs_pos, "HEADSHOTS :         " + HeadShot.ToString(), HeadShots);
        if (GUI.Button(mm_pos, string.Empty, MainMenu))
        {

            Application.LoadLevel("Loading");
        }
        else if (GUI.Button(rt_pos, string.Empty, Restart))
        {
            // SpawnPoints turns a saved Level below 1 into 1, so the reload starts again at the
            // first wave.
            PlayerPrefs.SetInt("Level", 0);
            PlayerPrefs.Save();
            Time.timeScale = 1f;
            if (Application.loadedLevelName.Equals("Level1"))
            {
                Application.LoadLevel("Level1");
                Time.timeScale = 1f;
            }
            else if (Application.loadedLevelName.Equals("Level2"))
            {
                Application.LoadLevel("Level2");
                Time.timeScale = 1f;
            }
            Destroy(Player);
        }
        else if (GUI.Button(nl_pos, string.Empty, NextLevel))
        {
            
            // PlayerGUI raised the saved Level before enabling this screen, so reloading the same
            // scene spawns the wave for the next Level.
            Time.timeScale = 1f;
            if (Application.loadedLevelName.Equals("Level1"))
            {
                Application.LoadLevel("Level1");
                Time.timeScale = 1f;
            }
            else if (Application.loadedLevelName.Equals("Level2"))
            {
                Application.LoadLevel("Level2");
                Time.timeScale = 1f;
            }
           
            // Destroy takes effect at the end of the frame, so the player still exists for the
            // rest of this call.
            Destroy(Player); 
        }

    }
}
