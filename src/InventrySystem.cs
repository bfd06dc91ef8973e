using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the player's cash balance in PlayerPrefs under "cash" and exposes it through a static
/// instance set in Awake.
/// </summary>
public class InventrySystem : MonoBehaviour {
	private static InventrySystem _instance = null; // private static instance varaiable
	public static InventrySystem Instance // creat public getter
	{
		get
		{
			if (_instance == null) // if _instance is null then only find the instance of this class
			{
				_instance = (InventrySystem)FindObjectOfType(typeof(InventrySystem)); // the scene's instance, before its Awake has run
			}
			return _instance;
		}
	}
	protected void Awake() // initalize the instance of this class in awake function
	{
		_instance = this; // _instance is sotare the instance of InventrySystem class
	}
	public Text score_text;

	public void final_score(int score)
	{
		// Adds score to the stored balance; a negative score lowers it.
		PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash")+ score));
	}

	// Update is called once per frame
	void Update () {
		score_text.text = PlayerPrefs.GetInt("cash").ToString();
	}
	void Start()
	{
		if (PlayerPrefs.GetInt("cash") != 0)
		{

		}
		else
		{
			PlayerPrefs.SetInt("cash",0);
		}
		
	}
	/// <summary>
	/// Returns true and stores the reduced balance only when total_earn_cash covers unlock_cash,
	/// e.g. 500 and 300 leaves 200. On false nothing is written.
	/// </summary>
	public bool UnlockLevel(int total_earn_cash,int unlock_cash)
	{
		bool unlock_level =false;
		if (total_earn_cash >= unlock_cash)
		{
			total_earn_cash = total_earn_cash - unlock_cash;
			PlayerPrefs.SetInt("cash", total_earn_cash);
			unlock_level = true;
		}
		else
		{
			unlock_level = false;
		}

		return unlock_level;
	}
}
