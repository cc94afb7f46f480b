/*
 * Draws the pause screen, which PlayerGUI enables after freezing time with timeScale 0. Main menu
 * loads the Loading scene. Restart writes 0 to the saved Level key and reloads Level1 or Level2 by
 * name. Resume turns the player's GUI, HUD, crosshair and controls back on, restores normal time,
 * and disables this menu until the next pause.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

    public GameObject Player;
    public GameObject Controls;
    public GameObject Quit;
    public GUIStyle Title;
    public Rect t_pos;
    public GUIStyle BackGround;
    public Rect bg_pos;
    public GUIStyle MainMenu;
    public Rect mm_pos;
    public GUIStyle Restart;
    public Rect rt_pos;
    public GUIStyle Resume;
    public Rect re_pos;
    private float native_width = 1280f;
    private float native_height = 800f;
    
    
	
	void Start () {
        // These are found once at start and the resume button uses them, so the player and the
        // PlayerControls object must exist when this component starts.
        Player = GameObject.FindWithTag("Player");
        Controls = GameObject.Find("PlayerControls");
        Quit = GameObject.Find("Quit");
		
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    void OnGUI() {
        
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        GUI.Box(bg_pos, "*YOUR CURRENT PROGRESS WILL BE LOST IF YOU WILL LEAVE THE GAME", BackGround);
       
        GUI.Box(t_pos , string.Empty , Title);

        if (GUI.Button(mm_pos, string.Empty, MainMenu))
        {
            
            Application.LoadLevel("Loading");
        }
        else if (GUI.Button(rt_pos, string.Empty, Restart))
        {
            PlayerPrefs.SetInt("Level", 0);
            PlayerPrefs.Save();
           
            // Only scenes named Level1 or Level2 are reloaded, and time is set back to 1 only
            // inside those branches.
            if (Application.loadedLevelName.Equals("Level1"))
            {
                Application.LoadLevel("Level1");
                Time.timeScale = 1;
            }
            else if(Application.loadedLevelName.Equals("Level2")) 
            {
                Application.LoadLevel("Level2");
                Time.timeScale = 1;
            }
            Destroy(Player);
        }
        else if (GUI.Button(re_pos, string.Empty, Resume))
        {
            Player.GetComponent<PlayerGUI>().enabled = true;
            Controls.GetComponent<DemoFppGameCS>().enabled = true;
            Player.GetComponent<vp_SimpleHUD>().enabled = true;
            Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
            Time.timeScale = 1;
            // Disabling this component stops its OnGUI, which hides the menu.
            gameObject.GetComponent<PauseMenu>().enabled = false;
        }

     
        
   }
}
