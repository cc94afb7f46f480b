using UnityEngine;

/// <summary>
/// Game-over screen. PlayerGUI's HealthControl enables it when the player's health is gone, and
/// Quit's No reopens it when there is no player.
/// </summary>
public class GameOver : MonoBehaviour {

    public GameObject Quit;
    public GUIStyle BackGround;
    public Rect bg_pos;
    public GUIStyle QuitButton;
    public Rect qb_pos;
    private float native_width = 1280f;
    private float native_height = 800f;

	void Start () {
        Quit = GameObject.Find("Quit");
	}

    void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Box(bg_pos, "GAME OVER", BackGround);
        // The quit dialog is the way on: its Yes reloads the level, and its No reopens this screen.
        if (GUI.Button(qb_pos, string.Empty, QuitButton))
        {
            Quit.GetComponent<Quit>().enabled = true;
            gameObject.GetComponent<GameOver>().enabled = false;
        }
    }
}
