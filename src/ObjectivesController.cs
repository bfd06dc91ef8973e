/*
 * Drives a per-level objective display keyed on the saved "Levelup" index, where values 0–4 select
 * the Level1…Level5 arrays. Start activates the current level root. ShowObjective then enables
 * that level's Obj objects, recolours its five objectives green or red from the "L{level}Obj{i}"
 * flags through ShowCompletedObjectives, and hides the L-objective matching the saved "Obj".
 * SelectObjective does the reverse, hiding the Obj objects and showing the chosen L-objective.
 * Every method re-reads PlayerPrefs, so "Levelup" and "Obj" must be set before it is called.
 */
using UnityEngine;

public class ObjectivesController : MonoBehaviour {

	/// <summary>
	/// Five entries per level, indexed by the saved "Obj" value minus one, so "Obj" 1 selects
	/// element 0.
	/// </summary>
	public GameObject[] L1Objectives;
	public GameObject[] L2Objectives;
	public GameObject[] L3Objectives;
	public GameObject[] L4Objectives;
	public GameObject[] L5Objectives;
	public GameObject[] L6Objectives;
	/// <summary>
	/// Indexed directly by "Levelup" in Start, so it needs at least Levelup+1 entries or Start
	/// throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Levels;
	/// <summary>
	/// Every object in the current level's array is shown by ShowObjective and hidden by
	/// SelectObjective.
	/// </summary>
	public GameObject[] Level1Obj;
	public GameObject[] Level2Obj;
	public GameObject[] Level3Obj;
	public GameObject[] Level4Obj;
	public GameObject[] Level5Obj;
	public GameObject[] Level6Obj;
	/// <summary>
	/// Five per level, recoloured by ShowCompletedObjectives: element i-1 for objective i.
	/// </summary>
	public TextMesh[] Level1TextMesh;
	public TextMesh[] Level2TextMesh;
	public TextMesh[] Level3TextMesh;
	public TextMesh[] Level4TextMesh;
	public TextMesh[] Level5TextMesh;
	/// <summary>
	/// Set as the main texture of the matching Matrial object: Green for a completed objective, Red
	/// otherwise.
	/// </summary>
	public Texture Red;
	public Texture Green;
	/// <summary>
	/// Each needs a Renderer; ShowCompletedObjectives reads indices 0–4 for the current level.
	/// </summary>
	public GameObject[] Level1Matrial;
	public GameObject[] Level2Matrial;
	public GameObject[] Level3Matrial;
	public GameObject[] Level4Matrial;
	public GameObject[] Level5Matrial;
	/// <summary>
	/// The Mesh and cube arrays of one level are always toggled together by HideTextMeshCube and
	/// ShowTextMeshCube.
	/// </summary>
	public GameObject[] Level1Mesh;
	public GameObject[] Level2Mesh;
	public GameObject[] Level3Mesh;
	public GameObject[] Level4Mesh;
	public GameObject[] Level5Mesh;
	public GameObject[] Level1cube;
	public GameObject[] Level2cube;
	public GameObject[] Level3cube;
	public GameObject[] Level4cube;
	public GameObject[] Level5cube;
	void Awake()
	{
		// Colours are applied before any Start runs; Start's ShowObjective applies them again.
		ShowCompletedObjectives();
	
	}

	// Use this for initialization
	void Start () 
	{
		// Order: level root first, then objects and colours, then labels and cubes.
		Levels[PlayerPrefs.GetInt("Levelup")].SetActive(true);
		ShowObjective(PlayerPrefs.GetInt("Levelup"));
		ShowTextMeshCube();

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Deactivates the current level's label meshes and cubes; "Levelup" values outside 0–4 match
	/// no branch and change nothing.
	/// </summary>
	public void HideTextMeshCube()
	{
		if(PlayerPrefs.GetInt("Levelup") == 0)
		{
			foreach (GameObject text_mesh in Level1Mesh) 
			{
				text_mesh.SetActive(false);
			}

			foreach(GameObject cube in Level1cube)
			{
				cube.SetActive(false);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==1)
		{
			foreach (GameObject text_mesh in Level2Mesh) 
			{
				text_mesh.SetActive(false);
			}
			
			foreach(GameObject cube in Level2cube)
			{
				cube.SetActive(false);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==2)
		{
			foreach (GameObject text_mesh in Level3Mesh) 
			{
				text_mesh.SetActive(false);
			}
			
			foreach(GameObject cube in Level3cube)
			{
				cube.SetActive(false);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==3)
		{
			foreach (GameObject text_mesh in Level4Mesh) 
			{
				text_mesh.SetActive(false);
			}
			
			foreach(GameObject cube in Level4cube)
			{
				cube.SetActive(false);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==4)
		{
			foreach (GameObject text_mesh in Level5Mesh) 
			{
				text_mesh.SetActive(false);
			}
			
			foreach(GameObject cube in Level5cube)
			{
				cube.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Called from Start so the current level's labels and cubes are visible on entry; the other
	/// levels' arrays are left unchanged.
	/// </summary>
	public void ShowTextMeshCube()
	{
		if(PlayerPrefs.GetInt("Levelup") == 0)
		{
			foreach (GameObject text_mesh in Level1Mesh) 
			{
				text_mesh.SetActive(true);
			}
			
			foreach(GameObject cube in Level1cube)
			{
				cube.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==1)
		{
			foreach (GameObject text_mesh in Level2Mesh) 
			{
				text_mesh.SetActive(true);
			}
			
			foreach(GameObject cube in Level2cube)
			{
				cube.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==2)
		{
			foreach (GameObject text_mesh in Level3Mesh) 
			{
				text_mesh.SetActive(true);
			}
			
			foreach(GameObject cube in Level3cube)
			{
				cube.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==3)
		{
			foreach (GameObject text_mesh in Level4Mesh) 
			{
				text_mesh.SetActive(true);
			}
			
			foreach(GameObject cube in Level4cube)
			{
				cube.SetActive(true);
			}
		}
		else if(PlayerPrefs.GetInt("Levelup") ==4)
		{
			foreach (GameObject text_mesh in Level5Mesh) 
			{
				text_mesh.SetActive(true);
			}
			
			foreach(GameObject cube in Level5cube)
			{
				cube.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Hides every object in the current level's Obj array, then shows the single L-objective
	/// picked by the saved "Obj"; if "Obj" is outside 1–5, nothing is shown afterwards.
	/// </summary>
	public void SelectObjective(int index)
	{
		if (PlayerPrefs.GetInt("Levelup")==0)
		{
			foreach (GameObject obj in Level1Obj)
			{
				obj.SetActive(false);
			}
			// "Obj" values 1–5 map to array indices 0–4, so "Obj" 3 activates L1Objectives[2].
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L1Objectives[0].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L1Objectives[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L1Objectives[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L1Objectives[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L1Objectives[4].SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==1)
		{
			foreach (GameObject obj in Level2Obj)
			{
				obj.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L2Objectives[0].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L2Objectives[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L2Objectives[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L2Objectives[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L2Objectives[4].SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==2)
		{
			foreach (GameObject obj in Level3Obj)
			{
				obj.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L3Objectives[0].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L3Objectives[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L3Objectives[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L3Objectives[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L3Objectives[4].SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==3)
		{
			foreach (GameObject obj in Level4Obj)
			{
				obj.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L4Objectives[0].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L4Objectives[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L4Objectives[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L4Objectives[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L4Objectives[4].SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==4)
		{
			foreach (GameObject obj in Level5Obj)
			{
				obj.SetActive(false);
			}
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L5Objectives[0].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L5Objectives[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L5Objectives[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L5Objectives[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L5Objectives[4].SetActive(true);
			}
		}

	}
	/// <summary>
	/// Re-enables all of the level's Obj objects, refreshes their colours, then hides the
	/// L-objective for the saved "Obj".
	/// </summary>
	public void ShowObjective(int index)
	{

		if (PlayerPrefs.GetInt("Levelup")==0)
		{
			foreach (GameObject obj in Level1Obj)
			{
				obj.SetActive(true);
			}
			// Runs after the objects are enabled and before the chosen L-objective is hidden, so
			// colours match the current flags each time the view is restored.
			ShowCompletedObjectives();
			// Only the chosen objective's L object is hidden; the other four keep whatever active
			// state they already had.
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L1Objectives[0].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L1Objectives[1].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L1Objectives[2].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L1Objectives[3].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L1Objectives[4].SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==1)
		{
			foreach (GameObject obj in Level2Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt("Obj")==1)
			{	
				L2Objectives[0].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L2Objectives[1].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L2Objectives[2].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L2Objectives[3].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L2Objectives[4].SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==2)
		{
			foreach (GameObject obj in Level3Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L3Objectives[0].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L3Objectives[1].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L3Objectives[2].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L3Objectives[3].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L3Objectives[4].SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==3)
		{
			foreach (GameObject obj in Level4Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L4Objectives[0].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L4Objectives[1].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L4Objectives[2].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L4Objectives[3].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L4Objectives[4].SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==4)
		{
			foreach (GameObject obj in Level5Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt("Obj")==1)
			{
				L5Objectives[0].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==2)
			{
				L5Objectives[1].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==3)
			{
				L5Objectives[2].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==4)
			{
				L5Objectives[3].SetActive(false);
			}
			else if (PlayerPrefs.GetInt("Obj")==5)
			{
				L5Objectives[4].SetActive(false);
			}
		}
	}
	/// <summary>
	/// For the current level, reads five completion flags and paints each objective's text mesh and
	/// textured object green when its flag is 1, and red for any other value, including a missing
	/// key, which reads as 0.
	/// </summary>
	public void ShowCompletedObjectives()
	{

		if (PlayerPrefs.GetInt("Levelup")==0)
		{
			for(int i=1;i<=5;i++)
			{
				// The key is built from the level and objective number: with "Levelup" 2 and i 3
				// the key is "L2Obj3", and the colour goes to Level3TextMesh[2].
				if(PlayerPrefs.GetInt("L" + PlayerPrefs.GetInt("Levelup") + "Obj" + i) == 1)
				{
					
					Level1TextMesh[i-1].color =Color.green;
					// Reading renderer.material gives this renderer its own material instance, so
					// changing mainTexture leaves other objects that share the material
					// unaffected.
					Level1Matrial[i-1].renderer.material.mainTexture =Green;
				}
				else
				{
					Level1TextMesh[i-1].color =Color.red;
					Level1Matrial[i-1].renderer.material.mainTexture =Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==1)
		{
			for(int i=1;i<=5;i++)
			{
				
				
				if(PlayerPrefs.GetInt("L" + PlayerPrefs.GetInt("Levelup") + "Obj" + i) == 1)
				{
					
					Level2TextMesh[i-1].color =Color.green;
					Level2Matrial[i-1].renderer.material.mainTexture =Green;
				}
				else
				{
					Level2TextMesh[i-1].color =Color.red;
					Level2Matrial[i-1].renderer.material.mainTexture =Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==2)
		{
			for(int i=1;i<=5;i++)
			{
				
				if(PlayerPrefs.GetInt("L" + PlayerPrefs.GetInt("Levelup") + "Obj" + i) == 1)
				{
					
					Level3TextMesh[i-1].color =Color.green;
					Level3Matrial[i-1].renderer.material.mainTexture =Green;
				}
				else
				{
					Level3TextMesh[i-1].color =Color.red;
					Level3Matrial[i-1].renderer.material.mainTexture =Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==3)
		{
			for(int i=1;i<=5;i++)
			{
				
				if(PlayerPrefs.GetInt("L" + PlayerPrefs.GetInt("Levelup") + "Obj" + i) == 1)
				{
					
					Level4TextMesh[i-1].color =Color.green;
					Level4Matrial[i-1].renderer.material.mainTexture =Green;
				}
				else
				{
					Level4TextMesh[i-1].color =Color.red;
					Level4Matrial[i-1].renderer.material.mainTexture =Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt("Levelup")==4)
		{
			for(int i=1;i<=5;i++)
			{
				
				if(PlayerPrefs.GetInt("L" + PlayerPrefs.GetInt("Levelup") + "Obj" + i) == 1)
				{
					
					Level5TextMesh[i-1].color =Color.green;
					Level5Matrial[i-1].renderer.material.mainTexture =Green;
				}
				else
				{
					Level5TextMesh[i-1].color =Color.red;
					Level5Matrial[i-1].renderer.material.mainTexture =Red;
				}
			}
		}

	}
}
