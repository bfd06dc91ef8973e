/*
 * Moves the main camera along a named iTween path over 10 seconds and shows the play panel 6
 * seconds in; cancelling hides the panel and runs the matching reverse path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveAnimationController : MonoBehaviour {

	public GameObject play_panel;
	public GameObject MainCamera;
	string temp_string_name;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void makeAnimationTransition(string animation_name)
	{
		temp_string_name = animation_name;
		Debug.Log(animation_name);
		iTween.MoveTo(MainCamera,iTween.Hash("path",iTweenPath.GetPath(animation_name),"time",10));
		StartCoroutine(showPlayPanel());
	}
	IEnumerator showPlayPanel()
	{
		yield return new WaitForSeconds(6.0f);
		Debug.Log("show");
		play_panel.SetActive(true);
	}
	IEnumerator HidePanel() 
	{
		// A zero-second wait still defers the hide to a later frame.
		yield return new WaitForSeconds(0f);
		play_panel.SetActive(false);
		
	}
	public void ButtonControl(string btn_names)
	{
		if(btn_names=="cancel")
		{
			StartCoroutine(HidePanel());
			// The reverse path's name is the last path name plus "_revs", so after path "Intro"
			// this plays "Intro_revs".
			ReverseAnimationTransition(temp_string_name + "_revs");
		}
	}
	public void ReverseAnimationTransition(string animation_name)
	{
		temp_string_name = animation_name;
		Debug.Log(animation_name);
		iTween.MoveTo(MainCamera,iTween.Hash("path",iTweenPath.GetPath(animation_name),"time",10));
		
	}
}
