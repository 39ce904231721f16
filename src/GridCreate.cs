/*
 * Builds the board at startup: GridH × GridW copies of Polje are parented to GamePlay and named 1,
 * 2, 3 and so on, row by row. DetectionScript parses these names as 1-based array slots.
 */
using UnityEngine;

public class GridCreate : MonoBehaviour {

    public GameObject Polje;
    public GameObject GamePlay;

    public int GridH;
    public int GridW;

    int counter;

    // Use this for initialization
    void Start () {
        counter = 0;
            for (int i = 0; i < GridH; i++)
            {
                for(int j  = 0; j < GridW; j++)
                {
                Debug.Log("KolkoPuta");
                    GameObject ob = Instantiate(Polje);
                    ob.transform.parent = GamePlay.transform;
                    counter++;
                    ob.name = counter.ToString();
                }
        }
       
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
