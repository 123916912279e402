/*
 * Unity UI screens are driven through the test engine: each fact builds its objects inside Build
 * or Engine.Scene, advances frames with Frames, then checks texts, sizes, animator flags and audio
 * state. The shared Smash builder assembles the stopping-distance screen and its animator on one
 * object, so two facts start from the same tables. Most facts end with NoErrors so that logged
 * errors fail them even when every assertion passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J22 stopping distance, J23 timeline, J24 basket, J25 sounds, J30 screen fit and debug text.</summary>
public class ScreenTests : Scena
{
	/// <summary>
	/// Makes a bare RectTransform with no parent; the animation facts read its rect height as the
	/// drawn length of a line.
	/// </summary>
	static RectTransform Linija(string name) { return (RectTransform)new GameObject(name, typeof(RectTransform)).transform; }

	/// <summary>
	/// The stopping-distance screen, its animator and an Animator share one object, so s.masina can
	/// find the animator on it; the kubas object is passed through Engine.Prefab, so animating
	/// places a kubas(Clone) under kubai.
	/// </summary>
	uiCarSmash Smash()
	{
		return Build(() =>
		{
			uiCarSmash s = Add<uiCarSmash>(Obj("smash"));
			// Only the first five entries of each table are reached by the expected numbers, one
			// entry for every 40 km/h from 20 to 180.
			s.stabdymoLimitai = new float[] { 3, 20, 50, 100, 166, 200 };
			s.reakcijosLimitai = new float[] { 5, 15, 25, 40, 52, 60 };
			s.txtGreitis = new[] { Add<Text>(Obj("greitis")) };
			s.txtAtstumas = new[] { Add<Text>(Obj("atstumas")) };
			s.txtReakcija = new[] { Add<Text>(Obj("reakcija")) };
			s.txtStabdymas = new[] { Add<Text>(Obj("stabdymas")) };
			s.txtVisas = new[] { Add<Text>(Obj("visas")) };
			s.kubai = Obj("kubai").transform;
			s.prefab = Engine.Prefab(Obj("kubas"));
			uiCarAnimator a = Add<uiCarAnimator>(s.gameObject);
			a.knopke = Add<Button>(Obj("animuoti"));
			a.knopkesTekstas = Add<Text>(a.knopke.gameObject);
			a.tekstas = new[] { "Animuoti", "Stabdoma" };
			a.redLine = Linija("raudona");
			a.blueLine = Linija("melyna");
			a.linijos = Obj("linijos");
			Add<Animator>(s.gameObject);
			return s;
		});
	}

	[Fact]
	public void SpeedAndDistanceGiveTheDistancesAndTheAnimationGrowsTheLinesAtTheCarsSpeed()
	{
		uiCarSmash s = Smash();
		Frames();
		Assert.Equal("20 km/h", s.speed);
		// The speed slider maps linearly from 20 km/h at 0 to 180 km/h at 1, so 0.6 gives 20 + 0.6
		// × 160 = 116.
		s.SetGreitis(0.6f);
		s.SetAtstumas(0.5f);
		// 116 km/h lies 16/40 = 0.4 of the way from the 100 to the 140 entries: reaction 25 + 0.4
		// × 15 = 31, braking 50 + 0.4 × 50 = 70, total 101.
		Assert.Equal(new[] { "116 km/h", "31 m", "70 m", "101 m", "120 m" },
			new[] { s.txtGreitis[0].text, s.txtReakcija[0].text, s.txtStabdymas[0].text, s.txtVisas[0].text, s.txtAtstumas[0].text });
		Assert.Equal(34f, s.kubai.position.z, 4);
		s.OffOnAnim();
		uiCarAnimator a = s.masina;
		Assert.False(a.knopke.interactable);
		Assert.Equal("Stabdoma", a.knopkesTekstas.text);
		Assert.Single(s.kubai.GetComponentsInChildren<Transform>(), t => t.name == "kubas(Clone)");
		// After 25 frames the red line is only partly grown, 116 × 0.27 / 2 ≈ 15.66, and the blue
		// line has not started.
		Frames(25);
		Assert.Equal(116 * 0.27f / 2, a.redLine.rect.size.y, 2);
		Assert.Equal(0f, a.blueLine.rect.size.y);
		// 140 more frames are not enough to finish; after 100 further frames both lines reach the
		// reaction and braking distances and the button is usable again.
		Frames(140);
		Assert.False(a.animated);
		Frames(100);
		Assert.True(a.linijos.activeSelf);
		Assert.True(a.animated);
		Assert.True(a.knopke.interactable);
		Assert.Equal(31f, a.redLine.rect.size.y, 3);
		Assert.Equal(70f, a.blueLine.rect.size.y, 3);
		Assert.True(a.animacija.GetBool("tekstasOn"));
		// Toggling again resets the button text and line lengths and clears lineOn.
		s.OffOnAnim();
		Assert.Equal("Animuoti", a.knopkesTekstas.text);
		Assert.Equal(0f, a.redLine.rect.size.y);
		Assert.False(a.animacija.GetBool("lineOn"));
		NoErrors();
	}

	[Fact]
	public void TheTablesAreReadAtBothEndsOfTheSlider()
	{
		uiCarSmash s = Smash();
		Frames();
		// At slider 0 (20 km/h) the first entries are read directly: 5 + 3 = 8.
		Assert.Equal(new[] { "5 m", "3 m", "8 m" }, new[] { s.reakcija, s.stabdymas, s.visas });
		s.SetGreitis(1);
		Assert.Equal(new[] { "180 km/h", "52 m", "166 m", "218 m" }, new[] { s.speed, s.reakcija, s.stabdymas, s.visas });
		// 0.02 gives 23.2 km/h, 0.08 of the way from 20 to 60: reaction 5 + 0.08 × 10 = 5.8,
		// braking 3 + 0.08 × 17 = 4.36, shown as 4.4.
		s.SetGreitis(0.02f);
		Assert.Equal(new[] { "5.8 m", "4.4 m", "10.2 m" }, new[] { s.reakcija, s.stabdymas, s.visas });
	}

	[Fact]
	public void TheTimelineStepsToTheNearestMarkAndBackAndHidesFarFromItAndTheCardIsFilled()
	{
		Slider slider = null;
		Text metai = null;
		timeLINE line = Build(() =>
		{
			timeLINE t = Add<timeLINE>(Obj("timeline"));
			slider = Add<Slider>(Obj("slider"));
			slider.maxValue = 200;
			t.sliderTarget = slider.transform;
			// Marks sit at 0, 10 and 100; a slider value close to a mark shows that mark's year
			// and text.
			t.laikoJuosta = new float[] { 0, 10, 100 };
			t.metai = new[] { "1900", "1950", "2000" };
			t.aprasymas = new[] { "pradzia", "vidurys", "pabaiga" };
			metai = Add<Text>(Obj("metai"));
			t.metaiTextObect = metai.gameObject;
			t.aprasymasTextObect = Add<Text>(Obj("aprasymas")).gameObject;
			t.meniu = Add<Animator>(Obj("meniu")).gameObject;
			return t;
		});
		Frames();
		Assert.Equal("1900", metai.text);
		slider.value = 9.5f; Frames();
		Assert.Equal("1950", metai.text);
		Assert.Equal("vidurys", line.aprasymasTextObect.GetComponent<Text>().text);
		slider.value = 99.5f; Frames();
		Assert.Equal("2000", metai.text);
		// Moving back from 99.5 to 12 snaps to the 10 mark again, while 70 is far from every mark,
		// so the year is blank and the menu's OffOn flag is false.
		slider.value = 12; Frames();
		Assert.Equal("1950", metai.text);
		slider.value = 70; Frames();
		Assert.Equal("", metai.text);
		Assert.False(line.meniu.GetComponent<Animator>().GetBool("OffOn"));
		// The slider's maxValue of 200 clamps the assigned 500.
		slider.value = 500;
		Assert.Equal(200, slider.value);
		timeTab card = Build(() =>
		{
			timeTab c = Add<timeTab>(Obj("card"));
			c.textas = Add<Text>(Obj("t")).gameObject;
			c.metai = Add<Text>(Obj("m")).gameObject;
			c.paveikslelis = Add<Image>(Obj("p")).gameObject;
			c.colorBox = Add<Image>(Obj("c")).gameObject;
			return c;
		});
		Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		card.updateInfo("Ford T", "1908", sprite, Color.blue);
		Assert.Equal("Ford T", card.textas.GetComponent<Text>().text);
		Assert.Equal("1908", card.metai.GetComponent<Text>().text);
		Assert.Same(sprite, card.paveikslelis.GetComponent<Image>().sprite);
		Assert.Equal(Color.blue, card.colorBox.GetComponent<Image>().color);
		NoErrors();
	}

	[Fact]
	public void TheBasketAddsStartingMoneyOnceRoundsToCentsAndKeepsItAcrossScenes()
	{
		Text pinigai = null, prekes = null;
		// Both scenes build an identical basket with setupMoney and 10 starting money; the
		// expected total shows the 10 is added only once across the two loads.
		for (int n = 0; n < 2; n++)
			Engine.Scene(n, () =>
			{
				krepselis k = Add<krepselis>(Obj("krepselis"));
				k.setupMoney = true;
				k.pinigai = 10;
				k.piniguTextObect = (pinigai = Add<Text>(Obj("pinigai"))).gameObject;
				k.prekiuTextObect = (prekes = Add<Text>(Obj("prekes"))).gameObject;
			});
		Engine.LoadLevel(0);
		Frames();
		// 10 + 1.006 = 11.006 rounds to 11.01 cents, and the static money keeps that value after
		// level 1 loads, with one item counted.
		Object.FindObjectsOfType<krepselis>()[0].AddMoney(1.006f);
		Application.LoadLevel(1); Frames(2);
		Assert.Equal(11.01f, krepselis.money);
		Assert.Equal(11.01f.ToString() + "€", pinigai.text);
		Assert.Equal("1", prekes.text);
		NoErrors();
	}

	[Fact]
	public void DialoguesPlayInTurnWithTextAndMuteAndSoundButtonsAndObjectsSwitchedOnOnce()
	{
		// Two one-second mono clips at 44100 Hz let NextAudio step from clip 0 to 1 and wrap back
		// to 0.
		AudioClip[] clips = { AudioClip.Create("a", 44100, 1, 44100, false), AudioClip.Create("b", 44100, 1, 44100, false) };
		Sprite on = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero), off = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		GameObject once = null;
		UiAudio sound = null;
		selectAndAnimate receiver = null;
		// Scene 1 holds an inactive object listed in uiOnAudio.audioOn; the first load of level 1
		// switches it on and the second load leaves it off.
		Engine.Scene(1, () => { Add<uiOnAudio>(Obj("uiOnAudio")).audioOn = new[] { once = Obj("pirma") }; once.SetActive(false); });
		AuodioScenes dialogue = Build(() =>
		{
			receiver = Add<selectAndAnimate>(Obj("gavejas"));
			receiver.busenos = selectAndAnimate.Busenos.gavejas;
			receiver.tekstoObjektas = Add<Text>(Obj("tekstas")).gameObject;
			receiver.tekstasUI = new[] { "labas", "viso gero" };
			GameObject d = Obj("dialogai");
			Add<AudioSource>(d);
			AuodioScenes a = Add<AuodioScenes>(d);
			a.dialogai = clips;
			a.displayOnUi = true;
			a.gavejas = receiver.gameObject;
			a.animations = Add<Animator>(Obj("veikejas")).gameObject;
			a.knopke = Add<Animator>(Obj("knopke")).gameObject;
			GameObject s = Obj("garsas");
			Add<AudioSource>(s).clip = clips[0];
			sound = Add<UiAudio>(s);
			sound.On = on; sound.Off = off;
			sound.buttons = new[] { Add<Image>(Obj("mygtukas")) };
			return a;
		});
		Frames();
		// Moving to clip 1 also sets the character animator's veiksmas to 1 and shows the
		// receiver's second text line.
		dialogue.NextAudio();
		Assert.Same(clips[1], dialogue.audio.clip);
		Assert.True(dialogue.audio.isPlaying);
		Assert.Equal(1, dialogue.animations.GetComponent<Animator>().GetInteger("veiksmas"));
		Assert.Equal("viso gero", receiver.tekstoObjektas.GetComponent<Text>().text);
		dialogue.NextAudio();
		Assert.Same(clips[0], dialogue.audio.clip);
		// Muting the dialogue zeroes its volume, clears the button's OffOn flag and also stops the
		// UiAudio source, whose button shows the Off sprite until OffOn plays it again.
		dialogue.OffOnMusic();
		Assert.Equal(0f, dialogue.audio.volume);
		Assert.False(dialogue.knopke.GetComponent<Animator>().GetBool("OffOn"));
		Assert.False(sound.audio.isPlaying);
		Assert.Same(off, sound.buttons[0].sprite);
		sound.OffOn();
		Assert.True(sound.audio.isPlaying);
		Assert.Same(on, sound.buttons[0].sprite);
		Engine.LoadLevel(1);
		Assert.True(once.activeSelf);
		Engine.LoadLevel(1);
		Assert.False(once.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheMenuCanvasShrinksToFitAShortScreenTheDebugTextShowsAndTheGuiRuns()
	{
		// A 300-pixel-tall screen is shorter than the measured menu length of 420, so the canvas
		// scale factor becomes 300/420; at 800 it stays 1.
		Screen.height = 300;
		console log = null;
		UiSize size = Build(() =>
		{
			UiSize u = Add<UiSize>(Obj("canvas"));
			Add<CanvasScaler>(u.gameObject);
			for (int i = 0; i < 5; i++) Add<buttonName>(Obj("b" + i, u.transform));
			Add<VerticalLayoutGroup>(Obj("grupe", u.transform)).spacing = 80;
			log = Add<console>(Obj("console"));
			log.tekstas = Add<Text>(log.gameObject);
			Add<DemoScript>(Obj("demo")).guiSkin = new GUISkin();
			return u;
		});
		Frames();
		Assert.Equal(420f, size.ilgis);
		Assert.Equal(300f / 420, size.canvasSize.scaleFactor, 4);
		Screen.height = 800; Frames();
		Assert.Equal(1f, size.canvasSize.scaleFactor);
		// Setting the static console.print is copied into the console's Text on the next frame.
		console.print = "sveiki"; Frames();
		Assert.Equal("sveiki", log.tekstas.text);
		NoErrors();
	}
}
