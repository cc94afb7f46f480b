/*
 * Runs the in-game HUD and the wave flow. Update watches for objects tagged Enemy. Once none
 * remain, it raises the saved Level by one, shows an ad and enables the NextWave screen, and
 * Levelcheck keeps this to a single time. OnGUI draws the enemy counts and the armour and health
 * bars, whose rect widths hold the damage state that HealthControl shrinks on each hit. Pausing
 * freezes time and hands input to PauseMenu. Running out of health shows an ad, enables GameOver
 * and deactivates the player.
 */
using UnityEngine;
using System.Collections;

public class PlayerGUI : MonoBehaviour {

    public GUIStyle PauseButton;
    public Rect pb_pos;
    public GUIStyle Reload;
    public Rect r_pos;
    public GUIStyle CurrentEnemies;
    public Rect ce_pos;
    public GUIStyle TotalEnemies;
    public Rect te_pos;
    public GUIStyle BulletProof;
    public Rect bp_pos;
    public GUIStyle BulletProofHealth;
    public Rect bph_pos;
    public GUIStyle Health;
    public Rect h_pos;
    public GUIStyle HealthBar;
    public Rect hb_pos;
    public GUIStyle SwitchButton;
    public Rect sb_pos;
    public GameObject Pause;
    
    public GameObject Controls;
    public GameObject Player;
    public GameObject GameOver;
    public GameObject NextWave;
    public GameObject[] NoofEnemies;
    public GameObject Cam;
    private int Level;
    private int CountEnemies;
    private int TotalEnemy;
    private float native_width = 1280f ;
	private float native_height = 800f ;
    public int  Armour= 340 ;
	public int Life= 415 ;
	public float Opacity = 1f ;
    public bool check =true;
    public bool checkte = true;
    /// <summary>
    /// Stays true until the wave-cleared step runs, so the Level increment and the ad happen once
    /// per scene load.
    /// </summary>
    public bool Levelcheck;
    public vp_FPPlayerEventHandler m_Player;
    
    
	// Use this for initialization
	void Start () {
	    Cam = GameObject.Find("FPSCamera");
        Cam.transform.position = new Vector3(0f,1.699f,0f);
        
        Levelcheck = true;
        Level = PlayerPrefs.GetInt("Level");
        Pause = GameObject.FindWithTag("Pause");
        Player = GameObject.FindWithTag("Player");
        GameOver = GameObject.Find("GameOver");
        NextWave = GameObject.Find("Next");
        Controls = GameObject.Find("PlayerControls");
        // Counted once at start from the Enemy tag, while the live count in Update uses the
        // EnemyDetect tag.
        TotalEnemy = GameObject.FindGameObjectsWithTag("Enemy").Length;
    }
	
	// Update is called once per frame
	void Update () {
        if (GameObject.FindGameObjectWithTag("Enemy") != null)
        {
            CountEnemies = GameObject.FindGameObjectsWithTag("EnemyDetect").Length;

            if (NoofEnemies.Length > 0)
            {
                NoofEnemies = new GameObject[CountEnemies-1];
                
            }
        }
        else 
        {
            if (Levelcheck)
            {
                Level = Level + 1;
                AdsManager.Instance.ShowUnityadd();
                PlayerPrefs.SetInt("Level", Level);
                PlayerPrefs.Save();
                NextWave.GetComponent<NextWave>().enabled = true;
                Levelcheck = false;
            }
        }

        // Fetched every frame, and OnGUI's weapon-switch button uses this reference, so it is only
        // set after the first Update.
        m_Player = transform.GetComponent<vp_FPPlayerEventHandler>();
        m_Player.CurrentWeaponName.Get();
    }
    void OnGUI()
    {
        
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        
        GUI.Box(te_pos,TotalEnemy.ToString() , TotalEnemies);
        GUI.Box(ce_pos,CountEnemies.ToString(),CurrentEnemies);
        GUI.Box(bp_pos,string.Empty, BulletProof);
        GUI.Box(bph_pos , string.Empty, BulletProofHealth);
        GUI.Box(h_pos,string.Empty,Health);
        GUI.Box(hb_pos,string.Empty,HealthBar);

        if (GUI.Button(sb_pos, string.Empty, SwitchButton))
        {
            m_Player.SetNextWeapon.Try();
           
        }
        else if (GUI.Button(r_pos, string.Empty, Reload))
        {
            gameObject.GetComponent<vp_FPWeaponHandler>().ReloadWeapon();
            
        }
        else if (GUI.Button(pb_pos, string.Empty, PauseButton))
        {
            // Time is frozen before PauseMenu is enabled; resuming there sets it back to 1 and
            // re-enables this component.
            Time.timeScale = 0f;
            AdsManager.Instance.ShowUnityadd();
            Pause.GetComponent<PauseMenu>().enabled = true;
            gameObject.GetComponent<PlayerGUI>().enabled = false;
            gameObject.GetComponent<vp_SimpleHUD>().enabled = false;
            gameObject.GetComponent<vp_SimpleCrosshair>().enabled = false;
            
            Controls.GetComponent<DemoFppGameCS>().enabled = false;
        }
        
        
        
    }
     
	/// <summary>
	/// Each hit flashes the PLayerHit overlay at full alpha and takes 40 from the armour bar width.
	/// Only once armour is no longer above 0 does it clamp armour to 0 and take 40 from the health
	/// bar instead. For example, armour at 100 goes to 60, 20 and then -20, and the fourth hit
	/// clamps it to 0 and lowers health.
	/// </summary>
	public void HealthControl ()
	{
        gameObject.GetComponent<PLayerHit>().enabled = true;
        gameObject.GetComponent<PLayerHit>().colorvalue = 1.0f ;
        gameObject.GetComponent<PLayerHit>().checkhit = true ;
		if ( bph_pos.width > 0f)
		{
            bph_pos.width = bph_pos.width - 40;
         }else
		{
			bph_pos.width = 0f ;
			if( hb_pos.width > 0 )
			{
                hb_pos.width = hb_pos.width - 40;
	            // Below a width of 150 the camera blur is turned on and the repeating half-alpha
	            // flash starts.
	            if ( hb_pos.width < 150)
			    {
                    Cam.GetComponent<MotionBlur>().enabled = true;
                    StartCoroutine(Highlight());
			    }
			}else
			{
                // Health is already at or below 0, so the run ends here.
                bph_pos.width = 0f ;
                AdsManager.Instance.ShowHeyzapp();
				GameOver.GetComponent<GameOver>().enabled = true ;
				gameObject.SetActive(false) ;
				Time.timeScale = 0;
			}
		}
    }

    /// <summary>
    /// Restarts itself after each one-second wait. Once started, it re-flashes the overlay at half
    /// alpha every second while this object stays active.
    /// </summary>
    IEnumerator Highlight()
    {

        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<PLayerHit>().enabled = true;
        gameObject.GetComponent<PLayerHit>().colorvalue = 0.5f;
        gameObject.GetComponent<PLayerHit>().checkhit = true;
        StartCoroutine(Highlight());
    } 
    
    
 }
