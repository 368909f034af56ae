using UnityEngine;

public class MapSecretObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}

    public void yiChu()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Freezes the overlay on its current animation frame rather than removing it.
    /// </summary>
    public void stop()
    {
        GetComponent<Animator>().speed = 0;
    }
	// Update is called once per frame
	void Update () {
		
	}
}
