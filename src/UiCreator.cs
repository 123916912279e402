/*
 * In the editor only, Awake spawns uiPrefab at the origin when it is assigned and UiControl.setup
 * is false; Start then destroys this spawner.
 */
using UnityEngine;

public class UiCreator : MonoBehaviour
{

		[SerializeField]
		public GameObject uiPrefab;

		void Awake ()
		{
				if (uiPrefab == null)
					return;	
				if (!Application.isEditor)
					return;	
				if (UiControl.setup)
					return;	

				// Create the UI prefab.
				Instantiate (uiPrefab, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		}

		void Start ()
		{
				Destroy (gameObject);
		}
}
