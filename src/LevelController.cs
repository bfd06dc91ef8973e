/*
 * Gates level-select buttons by saved progress: a button is clickable only while its number is
 * below "Level", and a click stores the chosen level in "Levelup" and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {
	public int num;
	Button myButton;

	void Awake() 
	{
		if(gameObject.GetComponent<UnityEngine.UI.Button>())
		{
			myButton = GetComponent<Button>();
			// Throws FormatException unless the button's name is an integer, such as "3".
			num = int.Parse(myButton.name);
		}
	}
	void Start () 
	{
		if(myButton)
		{
			if(num < PlayerPrefs.GetInt("Level"))
			{
				myButton.interactable = true;
			}
			else
			{
				myButton.interactable = false;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	public void BtnControl(int level)
	{
		// Clicking the level already stored does nothing.
		if(PlayerPrefs.GetInt("Levelup") == level)
		{

		}
		else
		{
			
			Application.LoadLevel(2);
			PlayerPrefs.SetInt("Levelup", level);
		}
		
	}
	public void BtnBack(string btnback)
	{
		if(btnback == "back")
		{
			Application.LoadLevel(0);
		}
	}

}
