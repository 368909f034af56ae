/*
 * Plays a chest's "dead" animation and shows its effect, keeping a callback that over runs later
 * if one was given.
 */
using UnityEngine;

public class BaoXiangInfo : MonoBehaviour {

    public GameObject effect;
    private System.Action returnAction;
	// Use this for initialization
	void Start () {
	
	}
	
    public void die(System.Action backAction)
    {
        // Replaces any earlier callback, so over invokes only the latest one.
        this.returnAction = backAction;
        this.GetComponent<Animator>().SetTrigger("dead");
        this.effect.SetActive(true);
    }

    public void over()
    {
        if(returnAction!=null)
        {
            this.returnAction();
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

}
