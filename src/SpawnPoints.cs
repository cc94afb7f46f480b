/*
 * Spawns the enemies for the current wave. It reads the saved Level and maps it to the highest
 * spawn index to use. It then instantiates the Enemy prefab at SpawnPoint0 up to that index.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnPoints : MonoBehaviour {

    public List<GameObject> SpawnPoint = new List<GameObject>();
    public List<int> SpawnCheck = new List<int>();
    private int Level;
    private int LevelNo;
    public GameObject Player;
    public GameObject Enemy;
    public GameObject[] Spawn = new GameObject[11];
    public int S;
    public int CheckS;
    public bool check;
    void Start()
    {

        CheckS = 10;
        // The condition reduces to a saved Level below 1, which covers the 0 written by the
        // restart buttons; any such value becomes 1.
        if (PlayerPrefs.GetInt("Level") != 1 &&  PlayerPrefs.GetInt("Level") < 1)
        {
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.Save();
            Level = PlayerPrefs.GetInt("Level");
        }
        else
        {
            Level = PlayerPrefs.GetInt("Level");
        }

        // Level n from 1 to 9 gives a LevelNo of n+1, and any other value leaves LevelNo at its
        // default of 0.
        switch (Level)
        {

            case  1:
                LevelNo = 2; 
                break;
            case 2:
                LevelNo = 3;
                break;
            case 3:
                LevelNo = 4;
                break;
            case 4:
                LevelNo = 5;
                break;
            case 5:
                LevelNo = 6;
                break;
            case 6:
                LevelNo = 7;
                break;
            case 7:
                LevelNo = 8;
                break;
            case 8:
                LevelNo = 9;
                break;
            case 9:
                LevelNo = 10;
                break;
            default:
                break;
        }
        S = 0;
        while (S <= 10)
        {
            SpawnPoint.Add(GameObject.Find("SpawnPoint" + S));
            S++;
        }
        // The inclusive bound spawns LevelNo+1 enemies. Level 1 uses indices 0 to 2, which gives
        // three enemies, while Level 10 or above spawns only at SpawnPoint0.
        for (int i = 0; i <= LevelNo; i++)
        {
            Spawn[i] = GameObject.Find("SpawnPoint" + i);
            Instantiate(Enemy, Spawn[i].transform.position, SpawnPoint[i].transform.rotation);
        }
    }

    // Update is called once per frame
    void Update () {

    }
}
