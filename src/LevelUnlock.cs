using UnityEngine;

public class LevelUnlock : MonoBehaviour {

    /// <summary>
    /// Public field, so Unity serializes it and it is set in the Inspector.
    /// </summary>
    public int BrojLevela3x3;


	// Use this for initialization
	void Start () {
       
            
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
