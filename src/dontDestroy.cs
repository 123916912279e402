/*
 * Keeps one object alive across level loads. The first instance picks a random spalva, decides
 * whether the loading spinner is used and stays; later instances destroy themselves through the
 * static loaded flag. The static LoadLevel records the current level, shows the spinner and starts
 * the load. The surviving instance's Update hides the spinner once the loaded level differs from
 * the recorded one.
 */
using UnityEngine;

public class dontDestroy : MonoBehaviour {

	public static bool loaderScrean = true;
	public GameObject LoadingRatukas;
	public static bool rodytiRatuka;

    public static GameObject wheel;

	public static int levelLoaded = 0;

    public static Color spalva;
    public Color[] spalvosGalimos;
   
	public static bool changeColor;
	
	public static bool loaded;
	public Color testSpalva;
	
	public bool onlyAndroid;
	
	void randomColor(){
		if(spalvosGalimos.Length>0){
		int spalva_int =Random.Range(0,spalvosGalimos.Length  );
			spalva = spalvosGalimos[ spalva_int];
		testSpalva = spalva;
		changeColor = true;
		}
	}
	
	void Awake(){
		if(loaded){
			Destroy(this.gameObject);
		}
		else{
		randomColor();
			if(onlyAndroid){
				// With onlyAndroid set, the spinner is used only on Android.
				if(Application.platform == RuntimePlatform.Android){
					loaderScrean = true;
				} else {loaderScrean = false;}
			} else {loaderScrean = true;}
		wheel = LoadingRatukas;
		DontDestroyOnLoad(transform.gameObject);
		loaded = true;
		}
	}


	
	// Update is called once per frame

	void Update () {

		// Once a color has been chosen, an inspector edit of testSpalva overrides spalva.
		if(spalva != testSpalva && changeColor){
			spalva = testSpalva;
		}

       if(rodytiRatuka && loaderScrean){
			// The spinner hides once the loaded level differs from levelLoaded, the level that
			// LoadLevel left.
			if(Application.loadedLevel != levelLoaded){
			print ("levelLoaded: " +Application.loadedLevel);
			rodytiRatuka = false;
			RatukoMatomumas(rodytiRatuka);
		   }
        }
        
    }

	public static void RatukoMatomumas(bool i){
        if(wheel) wheel.SetActive(i);
     }

    public static void LoadLevel(int level)
     {
		print ("veikia loader");
		rodytiRatuka = true;
		levelLoaded = Application.loadedLevel;
		if(loaderScrean){
			RatukoMatomumas(rodytiRatuka);
		
		}
		Application.LoadLevel (level);      
	    }
 }
