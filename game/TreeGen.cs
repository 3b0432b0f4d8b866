using UnityEngine;

public class TreeGen : MonoBehaviour {

  public GameObject tree1;
  public GameObject tree2;

  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void GenerateTree( float minX, float minY, float minZ) {
    int odds = Mathf.RoundToInt( Random.Range( 0f, 100f ) );
    if( odds > 98 ) {
      Instantiate( tree1, new Vector3( minX, minY, minZ ), Quaternion.identity );
    }
  }

}
