// The start: does the host's part that the Unity player does. It builds each scene in code, runs the
// stand-in's frame loop and presses buttons as a user would; everything it prints is computed by the
// scripts of src/.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		// Menu 0 holds scenes 0 and 1, menu 1 scenes 2 and 3. Scene 0 holds the UI, kept across loads.
		Engine.Scene(0, () =>
		{
			GameObject ui = new GameObject("UI");
			UiControl control = ui.AddComponent<UiControl>();
			control.scenos = new[] { new Scenos { lygis = new[] { 0, 1 } }, new Scenos { lygis = new[] { 2, 3 } } };
			control.offSet = new int[2];
			UiLoader loader = ui.AddComponent<UiLoader>();
			loader.controlButton = new[] { Child(ui, "home"), Child(ui, "atgal") };
			loader.levelInfo = Child(ui, "sceneId").AddComponent<Text>();
			loader.loadScrean = Child(ui, "loading");
			UiTextBar bar = ui.AddComponent<UiTextBar>();
			bar.animationOffOn = ui.AddComponent<Animator>();
			bar.raidziuSkaicius = 40;
			bar.pavadinimasText = Child(ui, "title").AddComponent<Text>();
			bar.infoText = Child(ui, "page").AddComponent<Text>();
			bar.prevButon = Child(ui, "prev");
			bar.nextButon = Child(ui, "next");
			bar.prevButon.AddComponent<Button>();
			bar.nextButon.AddComponent<Button>();
			bar.targetPage = Child(ui, "pages");
			new GameObject("loader").AddComponent<dontDestroy>().LoadingRatukas = Child(ui, "spinner");
			Texts("Pradžia", "Mokomoji programa apie automobilį: rinkitės meniu ir lygį, spauskite dalis ir skaitykite jų aprašymus.");
		});
		Engine.Scene(1, () => Texts("Krepšelis", "Čia kaupiami pasirinkti daiktai."));
		Engine.Scene(2, () => Texts("Variklis", "Variklis paverčia degalų energiją judesiu. Stūmokliai juda cilindruose, o alkūninis velenas suka ratus."));
		Engine.Scene(3, () => Texts("Stabdžiai", "Stabdymo kelias priklauso nuo greičio."));

		Engine.LoadLevel(0);
		Engine.Run(2);
		Show("start");
		UiLoader ui = GameObject.Find("UI").GetComponent<UiLoader>();
		ui.Next();
		Engine.Run(3);
		Show("Next");
		GameObject.Find("UI").GetComponent<UiTextBar>().Next();
		Show("next page");
		ui.BackButon();
		Engine.Run(3);
		Show("BackButon");
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// A scene's camera and info texts, sent to the bar when the scene starts.
	static void Texts(string pavadinimas, string aprasymas)
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		UiTextBarInfo info = new GameObject("info").AddComponent<UiTextBarInfo>();
		info.infoTextPavadinimas = new[] { pavadinimas };
		info.infoTextAprasymas = new[] { aprasymas };
	}

	// What the screen holds: the UI kept from the first scene.
	static void Show(string step)
	{
		Console.WriteLine("{0,-10} scene id {1,-7} loadedLevel {2}  {3}: {4}", step, Shown("sceneId"), Application.loadedLevel, Shown("title"), Shown("page"));
	}

	static string Shown(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}
}
