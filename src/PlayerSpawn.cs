/*
 * Places one copy of the Player prefab at a randomly chosen point among PlayerSpawnPoint0 to
 * PlayerSpawnPoint2, then destroys itself so this runs only once.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

    public GameObject Player;
    public GameObject[] Spawn = new GameObject[3];
	
	void Start () {
        for (int i = 0; i <= 2; i++)
         {
             Spawn[i] = GameObject.Find("PlayerSpawnPoint"+i);
	    }
        Instantiate(Player, Spawn[Random.Range(0, 3)  ].transform.position, Quaternion.identity);
        Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
    
}
