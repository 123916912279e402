/*
 * Tests for menu navigation, level loaders, the loading spinner, mobile layout, UI prefab creation
 * and music across loads. Menus registers scenes 0 to 6 and loads scene 0, whose UiCreatMain makes
 * the UI from the prefab built by UiPrefab. The tests then call UiLoader and loader methods and
 * use Shows to check the loaded scene and the level label. The label reads menu.level-A followed
 * by the scene number, so scene 3, level 0 of menu 1, reads 1.0-A3.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J1-J5 and musicScript across loads: menus of scenes, loaders, spinner, layout, UI prefab.</summary>
public class SceneTests : Scena
{
	/// <summary>
	/// Parts of the UI instance found by Menus, plus a flag that is set when the application quits.
	/// </summary>
	UiLoader ui;
	GameObject back, homeButton, backButton, loadScreen;
	Text label;
	bool quit;

	// Menu 0 holds scenes 0, 1, 2; menu 1 scenes 3, 4, 6; menu 2 scene 5. Scene 0 creates the UI
	// prefab through UiCreatMain; every other scene holds one named object.
	void Menus()
	{
		GameObject prefab = UiPrefab();
		// s copies n so each builder keeps its own scene number instead of sharing the loop
		// variable's last value.
		for (int n = 1; n < 7; n++) { int s = n; Engine.Scene(s, () => Obj("scena" + s)); }
		Engine.Scene(0, () => Add<UiCreatMain>(Obj("creator")).uiPrefabMain = prefab);
		Engine.LoadLevel(0);
		// UI(Clone) is the copy UiCreatMain made from the prefab when scene 0 loaded.
		ui = GameObject.Find("UI(Clone)").GetComponent<UiLoader>();
		back = ui.back[0];
		homeButton = ui.controlButton[0];
		backButton = ui.controlButton[1];
		loadScreen = ui.loadScrean;
		label = ui.levelInfo;
		// Records the quit caused by Escape at scene 0.
		Application.quitting += () => quit = true;
		Frames(2);
	}

	static GameObject UiPrefab()
	{
		return Build(() =>
		{
			GameObject root = Obj("UI");
			UiControl control = Add<UiControl>(root);
			control.scenos = new[] { new Scenos { lygis = new[] { 0, 1, 2 } }, new Scenos { lygis = new[] { 3, 4, 6 } }, new Scenos { lygis = new[] { 5 } } };
			// One offSet entry for each menu.
			control.offSet = new int[3];
			UiLoader loader = Add<UiLoader>(root);
			loader.showHideHome = true;
			loader.back = new[] { Obj("back", root.transform) };
			loader.controlButton = new[] { Obj("home", root.transform), Obj("atgal", root.transform) };
			loader.loadScrean = Obj("load", root.transform);
			loader.levelInfo = Add<Text>(Obj("id", root.transform));
			// Desktop and mobile menu prefabs; the tests expect desktop(Clone) on a desktop
			// platform and mobile(Clone) on Android once a menu scene is loaded.
			loader.desktopMeniu = Engine.Prefab(Obj("desktop"));
			loader.mobileMeniu = Engine.Prefab(Obj("mobile"));
			return Engine.Prefab(root);
		});
	}

	void Shows(int scene, string id)
	{
		// Two frames let a load finish before the scene, its named object, the label and the
		// hidden load screen are checked.
		Frames(2);
		Assert.Equal(scene, Application.loadedLevel);
		if (scene > 0) Assert.NotNull(GameObject.Find("scena" + scene));
		Assert.Equal(id, label.text);
		Assert.False(loadScreen.activeSelf);
	}

	[Fact]
	public void MenuNavigationFollowsHistoryAndUpdatesTheScreen()
	{
		Menus();
		Assert.True(homeButton.activeSelf);
		ui.Next();
		// The load screen shows as soon as Next is called, before any frame runs.
		Assert.True(loadScreen.activeSelf);
		Shows(3, "1.0-A3");
		Assert.True(backButton.activeSelf);
		Assert.False(homeButton.activeSelf);
		Assert.NotNull(GameObject.Find("desktop(Clone)"));
		// back is hidden at level 0 of a menu and shown at level 1.
		Assert.False(back.activeSelf);
		ui.Next();
		Shows(4, "1.1-A4");
		Assert.True(back.activeSelf);
		ui.BackButon();
		Shows(3, "1.0-A3");
		ui.HomeButon();
		Shows(0, "0.0-A0");
		Assert.True(homeButton.activeSelf);
		// KrepselioEditorius goes to scene 2, level 2 of menu 0; Escape from there returns to
		// scene 0, and a second Escape at scene 0 quits.
		ui.KrepselioEditorius();
		Shows(2, "0.2-A2");
		PressKey(KeyCode.Escape);
		Shows(0, "0.0-A0");
		Assert.False(quit);
		PressKey(KeyCode.Escape);
		Assert.True(quit);
		NoErrors();
	}

	[Fact]
	public void NextWrapsToTheNextMenuAndPrevGoesBelowLevelZeroToThePreviousMenu()
	{
		Menus();
		ui.Next(); Shows(3, "1.0-A3");
		ui.Next(); Shows(4, "1.1-A4");
		ui.Next(); Shows(6, "1.2-A6");
		// Next past the last level of menu 1 enters menu 2, and Prev below its level 0 returns to
		// the last level of menu 1; two more Next calls wrap from menu 2 to scene 0.
		ui.Next(); Shows(5, "2.0-A5");
		ui.Prev(); Shows(6, "1.2-A6");
		ui.Next(); Frames(2); ui.Next(); Frames(2);
		Assert.Equal("0.0-A0", UiControl.sceneId);
	}

	[Fact]
	public void BackLevelGoesHomeFromLevelZeroReentersAfterLevelZeroAndElsePopsOneStep()
	{
		Menus();
		ui.Next(); Shows(3, "1.0-A3");
		// Back at level 0 goes home to scene 0; at level 1 it returns to level 0, and at level 2
		// it returns to level 1.
		ui.BackButon(); Shows(0, "0.0-A0");
		ui.Next(); Frames(2); ui.Next(); Shows(4, "1.1-A4");
		ui.BackButon(); Shows(3, "1.0-A3");
		ui.Next(); Frames(2); ui.Next(); Shows(6, "1.2-A6");
		ui.BackButon(); Shows(4, "1.1-A4");
		Assert.Equal(new[] { 1, 1, 1, 0 }, UiControl.loadLevel[0..4]);
	}

	[Fact]
	public void HomeAndBackOnlyCloseAnOpenMenuAtLevelZero()
	{
		Menus();
		ui.Next(); Shows(3, "1.0-A3");
		// With the menu marked open, Home only closes it and the scene stays 3.
		UiControl.meniuOn = true;
		ui.HomeButon(); Frames(2);
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(UiControl.meniuOn);
		ui.pazymetaPreke = Add<Text>(Obj("preke", ui.transform));
		ui.pazymetaPreke.text = "2";
		GameObject before = GameObject.Find("scena3");
		// AtnaujintiPreke reads the number in pazymetaPreke into UiControl.selected and reloads
		// the current scene, so the old scena3 is destroyed and a new one is built.
		ui.AtnaujintiPreke(); Frames(2);
		Assert.Equal(2, UiControl.selected);
		// == null goes through Unity's equality, which is true for a destroyed object.
		Assert.True(before == null);
		Assert.NotNull(GameObject.Find("scena3"));
	}

	[Fact]
	public void ButtonsAndListsLoadMenuLevelsOrPlainScenes()
	{
		Menus();
		GameObject lo = Build(() => Obj("loaders"));
		loader l = Add<loader>(lo);
		l.loadLevel = new[] { new Vector2(1, 0) };
		l.loadList = new[] { 0, 5 };
		l.animuojamiObjektai = new[] { lo };
		Animator anim = Add<Animator>(lo);
		mobileOrDesktop md = Add<mobileOrDesktop>(lo);
		md.loadScene = new[] { new Vector2(1, 2) };
		md.startScena = new[] { 2, 0 };
		Add<PelnasAnim>(lo);
		Mapper mapper = Add<Mapper>(lo);
		Frames();
		l.AnimationOffOn(0);
		Assert.True(anim.GetBool("OffOn"));
		// Kept across loads so its components can still be called after each load.
		Object.DontDestroyOnLoad(lo);
		// LoadLevelList(0) reaches scene 3 through loadLevel (1, 0), and LoadLevelList(1) loads
		// scene 5.
		l.LoadLevelList(0); Shows(3, "1.0-A3");
		l.LoadLevelList(1); Frames(2);
		Assert.Equal(5, Application.loadedLevel);
		// loadScene (1, 2) is level 2 of menu 1, which is scene 6.
		md.LoadScene(0); Shows(6, "1.2-A6");
		md.loadLevel(); Shows(5, "2.0-A5");
		md.UiSlectedState(4);
		Assert.Equal(4, UiControl.selected);
		// These calls take plain scene numbers.
		l.LoadLevel(1); Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		lo.GetComponent<PelnasAnim>().LoadLevel(2); Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		mapper.LoadLevel(4); Frames(2);
		Assert.Equal(4, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void SpinnerShowsUntilTheNewLevelIsThereAndTheCarTakesThePickedColour()
	{
		GameObject wheel = null;
		Material paint = new Material((Shader)null);
		for (int n = 0; n < 3; n++)
			Engine.Scene(n, () =>
			{
				dontDestroy d = Add<dontDestroy>(Obj("loader"));
				wheel = Obj("ratukas", d.transform);
				wheel.SetActive(false);
				d.LoadingRatukas = wheel;
				d.spalvosGalimos = new[] { Color.red, Color.blue };
				MasinosSpalva car = Add<MasinosSpalva>(Obj("masina"));
				Add<MeshRenderer>(car.gameObject).sharedMaterials = new[] { paint, paint };
				car.spalvosNr = new[] { 1 };
			});
		// Scenes 0 to 2 each build a dontDestroy with a hidden wheel; kept holds the wheel from
		// scene 2.
		Engine.LoadLevel(2);
		GameObject kept = wheel;
		Frames();
		// The wheel is expected to show at once and for one frame, then hide when level 0 is in,
		// leaving a single dontDestroy.
		dontDestroy.LoadLevel(0);
		Assert.True(kept.activeSelf);
		Frames();
		Assert.True(kept.activeSelf);
		Frames();
		Assert.False(kept.activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Object.FindObjectsOfType<dontDestroy>());
		MasinosSpalva masina = Object.FindObjectsOfType<MasinosSpalva>()[0];
		// Only material 1, listed in spalvosNr, takes the picked colour, even though both slots
		// started as the same paint material.
		Assert.Equal(dontDestroy.spalva, masina.renderer.materials[1].color);
		Assert.Contains(dontDestroy.spalva, new[] { Color.red, Color.blue });
		Assert.Equal(Color.white, masina.renderer.materials[0].color);
		NoErrors();
	}

	[Fact]
	public void OnAMobilePlatformTheMobileObjectsAndMenuAreShownAndTheDesktopOnesHiddenOrDestroyed()
	{
		// Android makes UiControl.mobile true once the UI is up.
		Application.platform = RuntimePlatform.Android;
		Menus();
		Assert.True(UiControl.mobile);
		GameObject desktop = null, mobile = null, gone = null, onlyMobile = null;
		CanvasScaler scaler = null;
		Build(() =>
		{
			mobileOrDesktop layout = Add<mobileOrDesktop>(Obj("layout"));
			layout.desktop = new[] { desktop = Obj("desktopUi") };
			layout.mobile = new[] { mobile = Obj("mobileUi") };
			mobile.SetActive(false);
			mobileOrDesktop scale = Add<mobileOrDesktop>(Obj("scale"));
			scale.scale = true;
			scale.canvasScaler = new[] { scaler = Add<CanvasScaler>(Obj("canvas")) };
			scale.destroy = true;
			scale.mobileDestroy = new[] { gone = Obj("tikDesktop") };
			Add<mobileOffOn>(Obj("mobileOffOn")).mobile = new[] { onlyMobile = Obj("jostick") };
			return onlyMobile;
		});
		// jostick is deactivated after building, and mobileOffOn must turn it back on.
		onlyMobile.SetActive(false);
		Frames(2);
		Assert.False(desktop.activeSelf);
		Assert.True(mobile.activeSelf);
		Assert.Equal(CanvasScaler.ScaleMode.ScaleWithScreenSize, scaler.uiScaleMode);
		Assert.True(gone == null);
		Assert.True(onlyMobile.activeSelf);
		ui.Next(); Shows(3, "1.0-A3");
		Assert.NotNull(GameObject.Find("mobile(Clone)"));
		Assert.Null(GameObject.Find("desktop(Clone)"));
		NoErrors();
	}

	[Fact]
	public void TheUiPrefabIsCreatedOnlyWhileUiControlIsNotSetUpAndUiCreatorOnlyInTheEditor()
	{
		GameObject prefab = UiPrefab();
		Engine.Scene(1, () => Add<UiCreator>(Obj("creator")).uiPrefab = prefab);
		Engine.Scene(2, () => Add<UiCreatMain>(Obj("creator")).uiPrefabMain = prefab);
		// Outside the editor, UiCreator builds no UI and its own object is gone. In the editor it
		// builds one, and UiCreatMain in scene 2 adds none while a UiControl already exists.
		Engine.LoadLevel(1); Frames();
		Assert.Empty(Object.FindObjectsOfType<UiControl>());
		Assert.Null(GameObject.Find("creator"));
		Application.isEditor = true;
		Application.LoadLevel(1); Frames(2);
		Assert.Single(Object.FindObjectsOfType<UiControl>());
		Application.LoadLevel(2); Frames(2);
		Assert.Single(Object.FindObjectsOfType<UiControl>());
		NoErrors();
	}

	[Fact]
	public void MusicGoesOnAcrossALoadFromItsTimeAndOffOnMusicTogglesIt()
	{
		// A 100-second mono clip at 44100 Hz, long enough not to end during the test.
		AudioClip clip = AudioClip.Create("muzika", 44100 * 100, 1, 44100, false);
		for (int n = 1; n < 3; n++)
			Engine.Scene(n, () =>
			{
				GameObject m = Obj("muzika");
				Add<AudioSource>(m).clip = clip;
				Add<musicScript>(m).knopke = Add<Animator>(Obj("knopke")).gameObject;
			});
		Engine.LoadLevel(1);
		// Fifty frames are one second, so after the load the music is expected to carry on at
		// about 1 s.
		Frames(50);
		Application.LoadLevel(2); Frames(2);
		musicScript music = Object.FindObjectsOfType<musicScript>()[0];
		Assert.True(music.audio.isPlaying);
		Assert.InRange(music.audio.time, 0.99f, 1.05f);
		Animator button = GameObject.Find("knopke").GetComponent<Animator>();
		Assert.True(button.GetBool("OffOn"));
		// OffOnMusic toggles the volume between 0 and 1 and flips the button's OffOn bool.
		music.OffOnMusic();
		Assert.Equal(0f, music.audio.volume);
		Assert.False(button.GetBool("OffOn"));
		music.OffOnMusic();
		Assert.Equal(1f, music.audio.volume);
		// Left muted before loading scene 1; one more toggle there finds the music still playing.
		music.OffOnMusic();
		Application.LoadLevel(1); Frames(2);
		music = Object.FindObjectsOfType<musicScript>()[0];
		music.OffOnMusic();
		Assert.True(music.audio.isPlaying);
		NoErrors();
	}
}
