/*
 * Draws a leave-game confirmation dialog. Yes reloads the scene at build index 1 or 2 at normal
 * speed and destroys the player. No restores the player's GUI, HUD, crosshair and controls, or
 * re-enables the GameOver screen when the player or controls reference is missing. No then
 * unfreezes time and disables this dialog.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

    public GUIStyle BackGround;
    public Rect bg_pos;
    public GUIStyle Warning;
    public Rect w_pos;
    public GUIStyle Yes;
    public Rect y_pos;
    public GUIStyle No;
    public Rect n_pos;
    public GameObject Player;
    public GameObject Controls;
    public GameObject GameOver;
    private float native_width =1280f;
    private float native_height = 800f;
    // Use this for initialization
	void Start () {
        // Found at start; the No branch relies on these references to decide which screen to
        // return to.
        Player = GameObject.FindWithTag("Player");
        Controls = GameObject.Find("PlayerControls");
        GameOver = GameObject.Find("GameOver");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Box(bg_pos, "ARE YOU SURE?", BackGround);
        GUI.Box(w_pos, "YOUR CURRENT PROGRESS WILL BE LOST.IF YOU LEAVE THE GAME", Warning);
        if (GUI.Button(y_pos, string.Empty, Yes))
        {
            // Scenes are matched here by build index rather than by name, unlike the other menus.
            if (Application.loadedLevel == 1)
            {
                Time.timeScale = 1f;
                Application.LoadLevel(1);
            }
            else if (Application.loadedLevel == 2)
            {
                Time.timeScale = 1f;
                Application.LoadLevel(2);
            }

            Destroy(Player);

        }                       
        else if (GUI.Button(n_pos, string.Empty, No))
        {
            // Unity's null comparison is also true for destroyed objects, so a destroyed player
            // falls through to the GameOver branch.
            if (Player != null && Controls != null)
            {
                Player.GetComponent<PlayerGUI>().enabled = true;
                Controls.GetComponent<DemoFppGameCS>().enabled = true;
                Player.GetComponent<vp_SimpleHUD>().enabled = true;
              
                Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
            }
            else {
                GameOver.GetComponent<GameOver>().enabled = true;
            }
            Time.timeScale = 1f;
            gameObject.GetComponent<Quit>().enabled = false;
        }
        
    }
}
