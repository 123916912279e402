/*
 * Awake spawns the main UI prefab at the origin unless it is unassigned or UiControl.setup is
 * true, then Start destroys this spawner.
 */
using UnityEngine;

public class UiCreatMain : MonoBehaviour {
    	[SerializeField]
		public GameObject uiPrefabMain;

	void Awake ()
	{
		if (uiPrefabMain == null)
			return;	
		if (UiControl.setup)
			return;	

		// Create the UI prefab.
		Instantiate (uiPrefabMain, new Vector3(0f, 0f, 0f), Quaternion.identity);
	}

	void Start ()
	{
		Destroy (gameObject);
	}
}
