/*
 * Scene tests for the info-text flow: a UiTextBarInfo holds titles and descriptions and sends the
 * selected entry into UiControl's static fields. UiTextBar, UiVoice, UIButtonSelected,
 * infoBarAnimator and infoCatch pick those values up during the following frames. Each test builds
 * its objects inside Build, advances time with Frames, and only then reads component state,
 * because the bars react during their updates. Static flags such as UiControl.textOn,
 * UiControl.editOn and informacija.updated are read directly. TxtLoader calls write files under
 * TxtLoader.path, and the same test reads them back by save name.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J6-J11: info texts sent to UiControl, shown by the bar, voiced, listed, edited and collected.</summary>
public class InfoTests : Scena
{
	/// <summary>
	/// Builds a paged bar. raidziuSkaicius caps the characters on a page. pageColors gives the
	/// current page's dot colour first and the other dots' colour second. mapNameObect carries its
	/// own Animator, so its "OffOn" flag can be read apart from the bar's.
	/// </summary>
	static UiTextBar Juosta()
	{
		UiTextBar bar = Add<UiTextBar>(Obj("UiTextBar"));
		bar.raidziuSkaicius = 10;
		bar.infoText = Add<Text>(Obj("tekstas"));
		bar.pavadinimasText = Add<Text>(Obj("pavadinimas"));
		bar.prevButon = Add<Button>(Obj("atgal")).gameObject;
		bar.nextButon = Add<Button>(Obj("pirmyn")).gameObject;
		bar.targetPage = Obj("puslapiai");
		GameObject dot = Obj("taskas");
		Add<Image>(Obj("ratas", dot.transform));
		bar.prefabPage = Engine.Prefab(dot);
		bar.pageColors = new[] { Color.red, Color.gray };
		bar.animationOffOn = Add<Animator>(bar.gameObject);
		bar.mapNameObect = Add<Text>(Obj("zemelapis")).gameObject;
		Add<Animator>(bar.mapNameObect);
		return bar;
	}

	/// <summary>
	/// Three entries. The first description is 23 characters, which needs three pages of at most
	/// 10; the other two descriptions fit on one page.
	/// </summary>
	static UiTextBarInfo Info(string name = "info")
	{
		UiTextBarInfo info = Add<UiTextBarInfo>(Obj(name));
		info.infoTextPavadinimas = new[] { "Variklis", "Ratai", "Durys" };
		info.infoTextAprasymas = new[] { "aa bb cc dd ee ff gg hh", "trumpas", "durys" };
		return info;
	}

	// A bar that reads its own descriptions from a text file, unless informacija holds texts for saveName.
	static UiTextBarInfo Savas(string name, string aprasymai, bool textload2 = false)
	{
		return Build(() =>
		{
			UiTextBarInfo i = Add<UiTextBarInfo>(Obj(name));
			i.saveName = "variklis";
			i.textload2 = textload2;
			i.tekstFileApr = new TextAsset(aprasymai);
			return i;
		});
	}

	/// <summary>
	/// controlButton gets two objects. The forced-text and edit tests need a UiLoader in the scene,
	/// and the voice test hangs its bar on it.
	/// </summary>
	static UiLoader Loader()
	{
		UiLoader l = Add<UiLoader>(Obj("loader"));
		l.controlButton = new[] { Obj("home"), Obj("atgal") };
		return l;
	}

	/// <summary>
	/// At 10 characters a page, "aa bb cc dd ee ff gg hh" breaks into "aa bb cc", "dd ee ff" and
	/// "gg hh", because adding " dd" would make 11. The test walks those pages, then checks that a
	/// one-page text hides the dots and the scroll bar.
	/// </summary>
	[Fact]
	public void TheBarShowsTheSentTextPageByPageWithDotsButtonsMapNameAndScrollMode()
	{
		UiTextBar bar = null, scroll = null;
		UiTextBarInfo info = Build(() =>
		{
			Kamera();
			bar = Juosta();
			scroll = Add<UiTextBar>(Obj("scroll"));
			scroll.infoText = Add<Text>(Obj("visas"));
			scroll.scroolBar = Obj("juosta");
			// This second bar has scroolBar set and shows the whole text at once instead of paging
			// it.
			scroll.raidziuSkaicius = 10;
			scroll.animationOffOn = Add<Animator>(scroll.gameObject);
			UiTextBarInfo i = Info();
			i.pavadinimas = new[] { "Zemelapis", "Kitas", "" };
			return i;
		});
		// Two frames let the info send entry 0 and let both bars lay it out before anything is
		// read.
		Frames(2);
		Button prev = bar.prevButon.GetComponent<Button>(), next = bar.nextButon.GetComponent<Button>();
		Image[] dots = bar.targetPage.GetComponentsInChildren<Image>();
		Assert.Equal("aa bb cc", bar.infoText.text);
		Assert.Equal("Variklis", bar.pavadinimasText.text);
		Assert.Equal("aa bb cc dd ee ff gg hh", scroll.infoText.text);
		Assert.False(prev.interactable);
		Assert.Equal(3, dots.Length);
		Assert.Equal(new[] { Color.red, Color.gray, Color.gray }, System.Array.ConvertAll(dots, d => d.color));
		bar.Next();
		Assert.Equal("dd ee ff", bar.infoText.text);
		Assert.True(prev.interactable && next.interactable);
		Assert.Equal(Color.red, dots[1].color);
		// The second Next is already past the last page, so the text stays "gg hh" and the next
		// button stays disabled.
		bar.Next(); bar.Next();
		Assert.Equal("gg hh", bar.infoText.text);
		Assert.False(next.interactable);
		bar.Back();
		Assert.Equal("dd ee ff", bar.infoText.text);
		Animator mapAnim = bar.mapNameObect.GetComponent<Animator>();
		Assert.Equal("Zemelapis", bar.mapNameObect.GetComponent<Text>().text);
		Assert.True(mapAnim.GetBool("OffOn"));
		// Choosing the same map-name index again keeps its animator on rather than toggling it
		// off.
		info.Pavadinimas(0); Frames();
		Assert.True(mapAnim.GetBool("OffOn"));
		// "trumpas" fits on one page, so the dot row and the scroll bar are expected to hide. The
		// map name changes and both animators read off.
		info.UpdateInfoTextAll(1); Frames();
		Assert.Equal("trumpas", bar.infoText.text);
		Assert.False(bar.targetPage.activeSelf);
		Assert.False(scroll.scroolBar.activeSelf);
		Assert.Equal("Kitas", bar.mapNameObect.GetComponent<Text>().text);
		Assert.False(mapAnim.GetBool("OffOn"));
		Assert.False(bar.animationOffOn.GetBool("OffOn"));
		bar.OffOn(); Frames();
		Assert.True(bar.animationOffOn.GetBool("OffOn"));
		bar.OffText(); Frames();
		Assert.False(bar.animationOffOn.GetBool("OffOn"));
		// Entry 2 has an empty map name. Selecting it and calling On opens the bar on "durys".
		info.UpdateSelectedforTimeLine(2); bar.On(); Frames();
		Assert.Equal("durys", bar.infoText.text);
		Assert.True(bar.animationOffOn.GetBool("OffOn"));
		info.OffText(); Frames();
		Assert.False(bar.animationOffOn.GetBool("OffOn"));
		// The long text of entry 0 brings the scroll bar back.
		info.UpdateInfoTextAll(0); Frames();
		Assert.True(scroll.scroolBar.activeSelf);
		Assert.Equal("Zemelapis", bar.mapNameObect.GetComponent<Text>().text);
		// Index 3 is past the three entries. With pavadinimasPagalObjekta set, the test expects
		// the map name to stay "Zemelapis" and no error to be logged.
		info.pavadinimasPagalObjekta = true;
		info.UpdateSelectedforTimeLine(3); Frames();
		Assert.Equal("Zemelapis", bar.mapNameObect.GetComponent<Text>().text);
		NoErrors();
	}

	/// <summary>
	/// A page closes before a word that would push it over the limit. "#" forces a break and is
	/// dropped, and the space before a break is dropped too.
	/// </summary>
	[Fact]
	public void SplitTextBreaksPagesAtTheLimitAtHashWordsAndCountsANewlineAsALine()
	{
		Assert.Equal(new[] { "aa", "bb", "cc" }, UiControl.splitText("aa bb cc", 4));
		Assert.Equal(new[] { "aa", "bb cc" }, UiControl.splitText("aa #bb cc", 100));
		// "aa \nbb" is only 6 characters, yet it splits at a limit of 20 and stays whole at 40.
		// The newline therefore counts for far more than one character, and the piece after the
		// break keeps its "\n".
		Assert.Equal(new[] { "aa", "\nbb" }, UiControl.splitText("aa \nbb", 20));
		Assert.Equal(new[] { "aa \nbb" }, UiControl.splitText("aa \nbb", 40));
	}

	/// <summary>
	/// forceText is expected to raise UiControl.textButon after one frame. Each OffOnInfoBar call
	/// then flips textOn, and opening fills the fixed title and description strings.
	/// </summary>
	[Fact]
	public void AForcedTextOpensAndClosesWithTheInfoBarButton()
	{
		UiLoader loader = null;
		UiTextBarInfo info = Build(() =>
		{
			loader = Loader();
			UiTextBarInfo i = Info();
			i.forceText = true;
			return i;
		});
		Frames();
		Assert.True(UiControl.textButon);
		loader.OffOnInfoBar(); Frames();
		Assert.True(UiControl.textOn);
		Assert.Equal("Informacijos aprašymas", UiControl.infoText);
		Assert.Equal("Informacija", UiControl.infoTextPavadinimas);
		loader.OffOnInfoBar(); Frames();
		Assert.False(UiControl.textOn);
		loader.OffOnInfoBar(); Frames();
		Assert.True(UiControl.textOn);
		NoErrors();
	}

	[Fact]
	public void TheVoicePlaysWithTheOpenBarPausesWithMuteAndItsButtonsShowOnlyWhereAClipIs()
	{
		// A ten-second mono clip at 44100 Hz, given only to the info in scene 1.
		AudioClip clip = AudioClip.Create("balsas", 44100 * 10, 1, 44100, false);
		UiTextBar bar = null;
		UiVoice voice = null;
		for (int n = 0; n < 3; n++)
		{
			// The lambda runs when its scene loads, after the loop has ended. It therefore needs a
			// per-iteration copy; capturing n would give 3 in every scene.
			int s = n;
			Engine.Scene(n, () =>
			{
				Kamera();
				Info().infoTextAudio = s == 1 ? new[] { clip } : new AudioClip[0];
				// Scenes 1 and 2 hold only a camera and an info. The bar, the voice and its
				// buttons are created once, in scene 0.
				if (s > 0) return;
				// The bar and the voice buttons sit on the UI that UiLoader keeps across loads.
				UiLoader ui = Loader();
				bar = Add<UiTextBar>(ui.gameObject);
				bar.animationOffOn = Add<Animator>(ui.gameObject);
				voice = Add<UiVoice>(Obj("voice", ui.transform));
				voice.voiceButtons = new[] { Add<Image>(Obj("mygtukas", Obj("mygtukai", ui.transform).transform)) };
			});
		}
		Engine.LoadLevel(0);
		Frames();
		// The buttons' parent object is what gets shown or hidden, depending on whether the
		// current info has a clip.
		GameObject buttons = voice.voiceButtons[0].transform.parent.gameObject;
		Assert.False(buttons.activeSelf);
		Application.LoadLevel(1); Frames(2);
		// The voice plays through an AudioSource on the main camera. Each scene builds its own
		// camera, which is why the source is fetched again after a later load.
		AudioSource source = Camera.main.GetComponent<AudioSource>();
		Assert.Same(clip, source.clip);
		Assert.False(source.isPlaying);
		Assert.True(buttons.activeSelf);
		// Playback starts only once the bar is open. After that, offOnVoice pauses and resumes it.
		bar.On(); Frames(10);
		Assert.True(source.isPlaying);
		voice.offOnVoice(); Frames();
		Assert.False(source.isPlaying);
		voice.offOnVoice(); Frames();
		Assert.True(source.isPlaying);
		// Closing the bar stops playback but keeps the position, which after this sequence is 0.22
		// s into the clip.
		bar.Off(); Frames();
		Assert.False(source.isPlaying);
		Assert.Equal(0.22f, source.time, 3);
		// Toggling the voice twice while the bar is closed must not start playback.
		voice.offOnVoice(); Frames();
		voice.offOnVoice(); Frames();
		Assert.False(source.isPlaying);
		// Scene 2's info has no clip, so the buttons hide. Returning to scene 1 shows them again,
		// and reopening the bar plays on that scene's new camera.
		Application.LoadLevel(2); Frames(2);
		Assert.False(buttons.activeSelf);
		Application.LoadLevel(1); Frames(2);
		Assert.True(buttons.activeSelf);
		bar.On(); Frames();
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		NoErrors();
	}

	[Fact]
	public void ListButtonsAreNumberedAndNamedAndTheSelectedOneIsLitAndSendsItsText()
	{
		// Three buttons but only two names, so the third name is expected to be empty. numeruoti
		// numbers the buttons from 1.
		buttonName[] buttons = new buttonName[3];
		Animator anim = null;
		UIButtonSelected list = Build(() =>
		{
			UiTextBarInfo info = Info();
			GameObject body = Obj("list");
			for (int i = 0; i < 3; i++)
			{
				buttons[i] = Add<buttonName>(Obj("b" + i, body.transform));
				buttons[i].nr = Add<Text>(Obj("nr", buttons[i].transform));
				buttons[i].name = Add<Text>(Obj("vardas", buttons[i].transform));
				buttons[i].spalva = Obj("spalva", buttons[i].transform);
			}
			UIButtonSelected l = Add<UIButtonSelected>(Obj("selected"));
			l.bodyList = body;
			l.infoBar = info;
			l.numeruoti = true;
			l.pavadinimai = new[] { "Pirmas", "Antras" };
			// With uiSelected set, UiAnimState is expected to receive the chosen index as the
			// "veiksmas" integer.
			UiAnimState state = Add<UiAnimState>(Obj("anim"));
			state.uiSelected = true;
			state.animacija = anim = Add<Animator>(state.gameObject);
			return l;
		});
		Frames();
		Assert.Equal(new[] { "1", "2", "3" }, System.Array.ConvertAll(buttons, b => b.nr.text));
		Assert.Equal(new[] { "Pirmas", "Antras", "" }, System.Array.ConvertAll(buttons, b => b.name.text));
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(buttons, b => b.spalva.activeSelf));
		// Pressing the third button lights only that button and sends its description, "durys".
		buttons[2].paspausti(); Frames();
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(buttons, b => b.spalva.activeSelf));
		Assert.Equal("durys", UiControl.infoText);
		Assert.Equal(2, anim.GetInteger("veiksmas"));
		// With firstNone set, pressing the first button lights nothing, and the highlight sits one
		// place before the pressed button: pressing index 2 lights index 1.
		list.firstNone = true;
		buttons[0].paspausti(); Frames();
		Assert.Equal(new[] { false, false, false }, System.Array.ConvertAll(buttons, b => b.spalva.activeSelf));
		buttons[2].paspausti(); Frames();
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(buttons, b => b.spalva.activeSelf));
		NoErrors();
	}

	/// <summary>
	/// The info starts with empty arrays and fills them from the files saved under its saveName
	/// plus "Pav" and "Apr". UiControl.redaguoti has the editor open after the first frame.
	/// </summary>
	[Fact]
	public void TabTurnsEditingOnAndOffAndEditsAreKeptAcrossSelectionsAndSavedToTextFiles()
	{
		TxtLoader.SaveList(new[] { "Variklis", "Ratai" }, "detalesPav");
		TxtLoader.SaveList(new[] { "apie varikli", "apie ratus" }, "detalesApr");
		InputField apr = null, pav = null;
		UiTextBarInfo info = Build(() =>
		{
			Add<UiControl>(Obj("control")).redaguoti = true;
			Loader();
			UiTextBarInfo i = Add<UiTextBarInfo>(Obj("info"));
			i.saveName = "detales";
			i.infoTextPavadinimas = new string[2];
			i.infoTextAprasymas = new string[2];
			i.editor = Obj("editor");
			apr = Add<InputField>(Obj("apr", i.editor.transform));
			i.editTextApr = Add<Text>(Obj("text", apr.transform));
			pav = Add<InputField>(Obj("pav", i.editor.transform));
			i.editTextPav = Add<Text>(Obj("text", pav.transform));
			// A second info with no arrays and no save name shares the scene; the test expects it
			// to raise no error.
			Add<UiTextBarInfo>(Obj("bePavadinimu"));
			return i;
		});
		Frames();
		Assert.True(info.editor.activeSelf);
		Assert.Equal("apie varikli", apr.text);
		Assert.Equal("Variklis", pav.text);
		// When the selection moves to entry 1, the edit is stored into entry 0 before the field is
		// refilled with entry 1's text.
		apr.text = "naujas variklis";
		info.UpdateInfoTextAll(1); Frames();
		Assert.Equal("apie ratus", apr.text);
		Assert.Equal("naujas variklis", info.infoTextAprasymas[0]);
		pav.text = "Padangos";
		// SaveTxt takes the title still sitting in its field and writes both arrays to their
		// files.
		info.SaveTxt();
		Assert.Equal(new[] { "naujas variklis", "apie ratus" }, TxtLoader.LoadList("detalesApr", 2));
		Assert.Equal(new[] { "Variklis", "Padangos" }, TxtLoader.LoadList("detalesPav", 2));
		// Tab leaves edit mode, hides the editor and sends the edited title to UiControl.
		PressKey(KeyCode.Tab);
		Assert.False(UiControl.editOn);
		Assert.False(info.editor.activeSelf);
		Assert.Equal("Padangos", UiControl.infoTextPavadinimas);
		NoErrors();
	}

	/// <summary>
	/// SaveList and SaveList2 write two file formats, and each is read back by its own loaders; the
	/// empty third entry survives both.
	/// </summary>
	[Fact]
	public void BothTextFileFormatsReadBackAsWritten()
	{
		string[] texts = { "pirmas tekstas", "antras", "" };
		TxtLoader.SaveList(texts, "eilutes");
		TxtLoader.SaveList2(texts, "grotazymes");
		Assert.Equal(texts, TxtLoader.LoadList("eilutes", 3));
		Assert.Equal(texts, TxtLoader.LoadList2("grotazymes", 3));
		Assert.Equal(texts, TxtLoader.LoadListFromTxtFile2(new TextAsset(File.ReadAllText(TxtLoader.path + "grotazymes.txt"))));
		// Asking for more entries than were written pads the result with null.
		Assert.Equal(new[] { "pirmas tekstas", "antras", "", null }, TxtLoader.LoadList("eilutes", 4));
	}

	/// <summary>
	/// The panel splits three text assets on newlines, and showInfoTekst decides for each entry
	/// whether the title and description block shows. kitasVeiksmas steps the selection and wraps
	/// from 2 back to 0.
	/// </summary>
	[Fact]
	public void ThePanelShowsItsTextFilesBySelectionTogglesItsAnimatorsAndEditsWithTab()
	{
		infoBarAnimator a = Build(() =>
		{
			infoBarAnimator p = Add<infoBarAnimator>(Obj("panel"));
			p.saveName = "panel";
			p.tekstFile = new TextAsset("pirmas\nantras\ntrecias");
			p.tekstFilePav = new TextAsset("P1\nP2\nP3");
			p.tekstFileApr = new TextAsset("A1\nA2\nA3");
			p.tekst = Add<Text>(Obj("tekst")).gameObject;
			p.infoTekst = Obj("info");
			p.showInfoTekst = new[] { true, false, true };
			p.tekstPav = Add<Text>(Obj("pav", p.infoTekst.transform)).gameObject;
			p.tekstApr = Add<Text>(Obj("apr", p.infoTekst.transform)).gameObject;
			p.offOn = Add<Animator>(Obj("offOn")).gameObject;
			p.offOn2 = Add<Animator>(Obj("offOn2")).gameObject;
			return p;
		});
		Frames();
		Assert.Equal("pirmas", a.tekst.GetComponent<Text>().text);
		Assert.Equal("P1", a.tekstPav.GetComponent<Text>().text);
		// Entry 1 hides the info block because showInfoTekst[1] is false. Changing the text also
		// sets the offOn animator's "OffOn".
		a.PakeistiTekstaBar(1);
		Assert.Equal("antras", a.tekst.GetComponent<Text>().text);
		Assert.False(a.infoTekst.activeSelf);
		Assert.True(a.offOn.GetComponent<Animator>().GetBool("OffOn"));
		a.kitasVeiksmas();
		Assert.True(a.infoTekst.activeSelf);
		Assert.Equal("A3", a.tekstApr.GetComponent<Text>().text);
		a.kitasVeiksmas();
		Assert.Equal(0, a.selected);
		a.OffOn2();
		Assert.True(a.offOn2.GetComponent<Animator>().GetBool("OffOn"));
		// Save writes the texts under "panel", which the editing panel below loads.
		a.Save();
		Text edit = null;
		// With edit set, the panel fills the input field from the saved file. ShwoText copies the
		// field's text into the selected entry and into the display.
		infoBarAnimator b = Build(() =>
		{
			infoBarAnimator p = Add<infoBarAnimator>(Obj("editPanel"));
			p.edit = true;
			p.saveName = "panel";
			p.tekstai = new string[2];
			p.infoTextPavadinimas = new string[3];
			p.tekst = Add<Text>(Obj("tekst")).gameObject;
			edit = Add<Text>(Obj("text", Add<InputField>(Obj("input")).transform));
			p.editTekst = edit.gameObject;
			return p;
		});
		Frames();
		GameObject input = edit.transform.parent.gameObject;
		Assert.True(input.activeSelf);
		Assert.Equal("pirmas", input.GetComponent<InputField>().text);
		edit.text = "pakeistas";
		b.ShwoText();
		Assert.Equal("pakeistas", b.tekst.GetComponent<Text>().text);
		b.Save();
		// Clearing the entry and calling Load shows that Save wrote the edit.
		b.tekstai[0] = "";
		b.Load();
		Assert.Equal("pakeistas", b.tekstai[0]);
		// After two steps and another ShwoText, entry 1 is expected to keep "antras".
		b.kitasVeiksmas(); b.kitasVeiksmas();
		b.ShwoText();
		Assert.Equal(new[] { "pakeistas", "antras" }, b.tekstai);
		// Tab hides the input field, and the first panel's edit flag is expected to be false as
		// well.
		PressKey(KeyCode.Tab);
		Assert.False(input.activeSelf);
		Assert.False(a.edit);
		// isaugotiDabartini saves the panel's current tekstai under its saveName when the panel
		// starts.
		Build(() =>
		{
			infoBarAnimator p = Add<infoBarAnimator>(Obj("savePanel"));
			p.isaugotiDabartini = true;
			p.saveName = "dabartinis";
			p.tekstai = new[] { "vienas", "du" };
			p.editTekst = Add<Text>(Obj("text", Add<InputField>(Obj("input")).transform)).gameObject;
			return p;
		});
		Frames();
		Assert.Equal(new[] { "vienas", "du" }, TxtLoader.LoadList("dabartinis", 2));
		NoErrors();
	}

	/// <summary>
	/// Each F press records the sent info in infoCatch, yet two presses on the same entry leave a
	/// single value. S writes the collection to informacija.txt, which is then served and
	/// downloaded.
	/// </summary>
	[Fact]
	public void CollectedTextsAreSavedAndOnceDownloadedAreTakenBySaveName()
	{
		infoCatch katalogas = Build(() =>
		{
			UiTextBarInfo i = Info("UiInfoBar");
			i.saveName = "variklis";
			i.infoTextAprasymas[1] = "trumpas\nkita eilute";
			return Add<infoCatch>(Obj("catch"));
		});
		Frames();
		PressKey(KeyCode.F);
		PressKey(KeyCode.F);
		Assert.Single(katalogas.values);
		PressKey(KeyCode.S);
		string url = Serve(File.ReadAllText(TxtLoader.path + "informacija.txt"));
		Build(() => Add<informacija>(Obj("informacija")).url = url);
		Frames(2);
		Assert.True(informacija.updated);
		// A bar created after the download takes titles and descriptions for its saveName from the
		// downloaded data instead of its own "savas" asset. The newline inside a description
		// survives the round trip, and entry 0's description has been sent to UiControl.
		UiTextBarInfo late = Savas("late", "savas");
		Assert.Equal(new[] { "Variklis", "Ratai", "Durys" }, late.infoTextPavadinimas);
		Assert.Equal("trumpas\nkita eilute", late.infoTextAprasymas[1]);
		Assert.Equal("aa bb cc dd ee ff gg hh", UiControl.infoText);
		NoErrors();
	}

	/// <summary>
	/// Port 1 on the local host is expected to refuse the connection, so informacija.updated stays
	/// false and each bar reads its own text asset.
	/// </summary>
	[Fact]
	public void AFailedDownloadLeavesTheBarOnItsOwnTextFiles()
	{
		Build(() => Add<informacija>(Obj("informacija")).url = "127.0.0.1:1/");
		Frames(2);
		Assert.False(informacija.updated);
		UiTextBarInfo own = Savas("own", "savas\nkitas");
		Assert.Equal(new[] { "savas", "kitas" }, own.infoTextAprasymas);
		// With textload2 set, the asset is split on "#", so the newline stays inside the first
		// entry.
		UiTextBarInfo hashes = Savas("hashes", "pirmas\nsakinys#antras", true);
		Assert.Equal(new[] { "pirmas\nsakinys", "antras" }, hashes.infoTextAprasymas);
		// Titles from tekstFilePav follow the same "#" split.
		UiTextBarInfo titles = Build(() =>
		{
			UiTextBarInfo i = Add<UiTextBarInfo>(Obj("titles"));
			i.textload2 = true;
			i.tekstFilePav = new TextAsset("pirmas#antras");
			return i;
		});
		Assert.Equal(new[] { "pirmas", "antras" }, titles.infoTextPavadinimas);
		NoErrors();
	}
}
