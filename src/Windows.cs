/*
 * A base for keyboard-driven screens. OnGUI turns each key press into a direction, Enter, Escape
 * or menu call, and subclasses override these to act. The base handlers only play feedback sounds.
 * The class also offers helpers to show or hide objects and to change scene, the last only while
 * isControllable is true.
 */
using UnityEngine;
using UnityEngine.UI;
public class Windows : MonoBehaviour
{
	public bool isControllable;
	public bool isKeyDown = false;
	public AudioSource music=null;
	public AudioSource moveMusic=null;
	public AudioSource qxMusic=null;
	public Text debugText;
	// Use this for initialization
	void Start ()
	{ 
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}


	public void gotoNextPage (string str)
	{
		// Scene changes are ignored while isControllable is false.
		if(!isControllable){return ;}
		Application.LoadLevel(str);
	}
	public void changeControllable(bool boo){
		isControllable = boo;
	}

	public void hideGameObject (GameObject obj)
	{
		obj.SetActive(false);
	}
	public void showGameObj (GameObject obj)
	{
		obj.SetActive(true);
	}
	void OnGUI ()
	{
		Event e = Event.current;
		// isKeyDown latches after the first keyDown and clears on any keyUp, so held-key repeats
		// and a second key pressed meanwhile are ignored.
		if (e.isKey && e.type == EventType.keyDown && !isKeyDown) {
			// An enum's hash code is its numeric value; several codes map to Enter and several to
			// Escape.
			switch (e.keyCode.GetHashCode ()) {
			case 273:
				addEventdirectionBtn ("up");
				break;
			case 274:
				addEventdirectionBtn ("down");
				break;
			case 276:
				addEventdirectionBtn ("left");
				break;
			case 275:
				addEventdirectionBtn ("right");
				break;
			case 330:
				addEventEnterBtn ();
				break;
			case 350:
				addEventEnterBtn ();
				break;
			case 331:
				addEventEscBtn ();
				break;
			case 370:
				addEventEnterBtn ();
				break;
			case 8:
				addEventEscBtn ();
				break;
			case 10:
				addEventEnterBtn ();
				break;
			case 27:
				addEventEscBtn ();
				break;
			case 13:
				addEventEnterBtn ();
				break;
			case 319:
				addEventMenuBtn ();
				break;
			}
			// Shows the last handled key code when a debug Text is assigned.
			if(debugText!=null){
				debugText.text=e.keyCode.GetHashCode()+"dd";
			}
			isKeyDown = true;
		}else if(e.isKey && e.type == EventType.keyUp){
			isKeyDown = false;
		}
	}
	/// <summary>
	/// Subclasses override these handlers to act and may call the base for the sound.
	/// </summary>
	public virtual void addEventEnterBtn ()
	{
		if(music!=null){
			music.Play();
		}
	}
	public virtual void addEventEscBtn ()
	{
		// Escape plays both music and qxMusic when both are set.
		if(music!=null){
			music.Play ();
		}
		if(qxMusic!=null){
			qxMusic.Play ();
		}
	}
	public virtual void resetInfo ()
	{
		
	}
	public virtual void addEventdirectionBtn (string str)
	{
		if(music!=null){
			music.Play();
		}
	}
	public virtual void addEventMenuBtn ()
	{
		if(music!=null){
			music.Play();
		}
	}
}
