/*
 * Tests for parts picked through the camera's rays. Each test builds a scene with an input object,
 * the Kamera camera and the parts under test, then aims the mouse with Pointer at points on the z
 * = 0 plane, runs frames and clicks. It then checks material colours, animator parameters, texts,
 * static selection fields and the loaded level. Scene builders registered with Engine.Scene give
 * each level load something to load. Parts are Quad squares, so a point such as (0.2, -0.2) off a
 * part's centre falls in triangle 0 and (-0.2, 0.2) in triangle 1, which matters wherever the
 * hit's submesh decides what is coloured.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J14-J19 and the car of J21: parts pointed at and clicked through the camera's rays.</summary>
public class PointingTests : Scena
{
	/// <summary>
	/// Mid-grey colour every part starts with, so a part back at Pilka shows that its highlight has
	/// been removed.
	/// </summary>
	static readonly Color Pilka = new Color(0.5f, 0.5f, 0.5f, 1);

	/// <summary>
	/// Wraps Build so each scene also gets an inputC object and the Kamera camera, which Pointer's
	/// screen positions assume, before the test's own objects are built; returns whatever build
	/// returns.
	/// </summary>
	static T Scene<T>(System.Func<T> build)
	{
		return Build(() => { Add<inputC>(Obj("input")); Kamera(); return build(); });
	}

	/// <summary>
	/// Builds a receiver part at (0, 5, 0), clear of parts at the origin, with a door Animator, a
	/// Text and two texts; objectButton is passed through for the solo tests.
	/// </summary>
	static selectAndAnimate Receiver(bool objectButton)
	{
		selectAndAnimate g = Add<selectAndAnimate>(Part("gavejas", new Vector3(0, 5, 0), Pilka));
		g.busenos = selectAndAnimate.Busenos.gavejas;
		g.animuotasObjektas = Add<Animator>(Obj("durys")).gameObject;
		g.tekstoObjektas = Add<Text>(Obj("tekstas")).gameObject;
		g.tekstai = new[] { "pirmas", "antras" };
		g.objectButton = objectButton;
		return g;
	}

	/// <summary>
	/// The sender sits at the origin and the receiver at (0, 5, 0); (3, 3) hits neither, so the
	/// first pointer move gives a frame with nothing hovered before the sender is.
	/// </summary>
	[Fact]
	public void HoverOnASenderLightsItAndMovesTheReceiverAndAClickMarksItAndLoadsItsLevel()
	{
		selectAndAnimate g = null;
		selectAndAnimate s = Scene(() =>
		{
			g = Receiver(false);
			g.zymeti = true;
			selectAndAnimate p = Add<selectAndAnimate>(Part("dalis", Vector3.zero, Pilka));
			p.gavejas = g.gameObject;
			p.siuntejoNr = 1;
			return p;
		});
		Animator durys = g.animuotasObjektas.GetComponent<Animator>();
		Text tekstas = g.tekstoObjektas.GetComponent<Text>();
		Pointer(new Vector3(3, 3, 0));
		Frames();
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Frames();
		// Hovering the sender with siuntejoNr 1 is expected to colour the sender, open the
		// receiver's door and show the second text, "antras".
		Assert.Equal(g.selectColor, Spalva(s.gameObject));
		Assert.True(durys.GetBool("OffOn"));
		Assert.Equal("antras", tekstas.text);
		Click();
		Assert.Same(s.gameObject, g.pazymetas);
		Pointer(new Vector3(3, 3, 0));
		Frames();
		// Leaving the sender closes the door, but because zymeti is set and the sender was clicked
		// it keeps the select colour.
		Assert.False(durys.GetBool("OffOn"));
		Assert.Equal(g.selectColor, Spalva(s.gameObject));
		// (0.2, 4.8) lies on the receiver itself; clicking it must leave pazymetas and the text as
		// the sender set them.
		Pointer(new Vector3(0.2f, 4.8f, 0));
		Frames();
		Click();
		Assert.Same(s.gameObject, g.pazymetas);
		Assert.Equal("antras", tekstas.text);
		NoErrors();
	}

	[Fact]
	public void ASoloPartIsItsOwnReceiverAndAnObjectButtonClickTogglesItAndLoadsItsLevel()
	{
		// Registers scene 3 so that the solo part's loadLevel entry has a level to load.
		Engine.Scene(3, () => Obj("lygis3"));
		selectAndAnimate solo = Scene(() =>
		{
			selectAndAnimate p = Receiver(true);
			p.busenos = selectAndAnimate.Busenos.solo;
			p.transform.position = Vector3.zero;
			p.selectAndGo = true;
			p.loadLevel = new[] { 3 };
			return p;
		});
		Animator durys = solo.animuotasObjektas.GetComponent<Animator>();
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Frames();
		// While only hovered, the solo part shows its first text, "pirmas", and leaves the door
		// closed; the click toggles the door, and one more frame loads level 3.
		Assert.Equal(solo.selectColor, Spalva(solo.gameObject));
		Assert.Equal("pirmas", solo.tekstoObjektas.GetComponent<Text>().text);
		Assert.False(durys.GetBool("OffOn"));
		Click();
		Assert.True(durys.GetBool("OffOn"));
		Frames();
		Assert.Equal(3, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void TapsAndToolClicksReachThePartUnderThem()
	{
		GameObject kita = null;
		selector sel = null;
		selectAndAnimate solo = Scene(() =>
		{
			Add<OnTouchDown>(Obj("touch"));
			sel = Add<selector>(Obj("selector"));
			selectAndAnimate p = Receiver(true);
			p.busenos = selectAndAnimate.Busenos.solo;
			p.transform.position = Vector3.zero;
			kita = Part("kita", new Vector3(2, 0, 0), Pilka);
			kita.AddComponent<BoxCollider>();
			// The order of objektai fixes the indices checked below: kita is 0 and the solo part
			// is 1.
			sel.objektai = new[] { kita, p.gameObject };
			return p;
		});
		Animator durys = solo.animuotasObjektas.GetComponent<Animator>();
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Vector2 ant = Input.mousePosition;
		// With OnTouchDown present, a Began then Ended touch over the solo part is expected to
		// open its door and set the selector's index to 1.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = ant } };
		Frames();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = ant } };
		Frames();
		Assert.True(durys.GetBool("OffOn"));
		Assert.Equal(1, sel.selected);
		// The touch object is removed before selectTool is added, so the next tap reaches the part
		// only through the tool; that tap closes the door again.
		Object.Destroy(GameObject.Find("touch"));
		Add<selectTool>(Obj("tool"));
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = ant } };
		Frames();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = ant } };
		Frames();
		Assert.False(durys.GetBool("OffOn"));
		// An empty touch array plus one frame ends the previous touch before a new Began touch is
		// given over the centre of kita at (2, 0).
		Input.touches = new Touch[0]; Frames();
		Pointer(new Vector3(2, 0, 0));
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Input.mousePosition } };
		Frames();
		Assert.Equal(0, sel.selected);
		NoErrors();
	}

	[Fact]
	public void SelectorObjeectLightsTheHoveredObjectOrTheHoveredMaterial()
	{
		GameObject a = null, b = null;
		selectorObjeect objects = Scene(() =>
		{
			a = Part("a", new Vector3(-1, 0, 0), Pilka);
			b = Part("b", new Vector3(1, 0, 0), Pilka);
			a.AddComponent<MeshCollider>(); b.AddComponent<MeshCollider>();
			selectorObjeect so = Add<selectorObjeect>(Obj("selector"));
			so.objektai = new[] { a, b };
			so.live = true;
			so.spalva = Color.red;
			return so;
		});
		// (1.2, -0.2) lies on b, which sits at x = 1, so only b takes the red; moving to a must
		// then put b back to Pilka.
		Pointer(new Vector3(1.2f, -0.2f, 0));
		Frames();
		Assert.Equal(Color.red, Spalva(b));
		Assert.Equal(Pilka, Spalva(a));
		Pointer(new Vector3(-0.8f, -0.2f, 0));
		Frames();
		Assert.Equal(Pilka, Spalva(b));
		Assert.Equal(Color.red, Spalva(a));
		// (5, 5) hits nothing, so the highlight is cleared and the static selected falls back to
		// -1.
		Pointer(new Vector3(5, 5, 0));
		Frames();
		Assert.Equal(Pilka, Spalva(a));
		Assert.Equal(-1, selectorObjeect.selected);
		NoErrors();
	}

	[Fact]
	public void InMaterialModeTheSubmeshOfTheHitTriangleIsFound()
	{
		GameObject a = Scene(() =>
		{
			// Part with two Pilka materials, one for each Quad submesh.
			GameObject q = Part("a", Vector3.zero, Pilka, Pilka);
			q.AddComponent<MeshCollider>();
			// A box collider with no renderer at (2, 0) gives the ray a hit outside objektai,
			// which must clear the selection to -1.
			Obj("kita").AddComponent<BoxCollider>().transform.position = new Vector3(2, 0, 0);
			selectorObjeect so = Add<selectorObjeect>(Obj("selector"));
			so.objektai = new[] { q };
			so.materialSelector = true;
			so.live = true;
			so.spalva = Color.red;
			return q;
		});
		// (-0.2, 0.2) is above the square's diagonal, in triangle 1, so submesh and material 1 are
		// selected; (0.2, -0.2) lies below it and selects 0.
		Pointer(new Vector3(-0.2f, 0.2f, 0));
		Frames();
		Assert.Equal(1, selectorObjeect.selected);
		Assert.Equal(Color.red, Spalva(a, 1));
		Assert.Equal(Pilka, Spalva(a, 0));
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Frames();
		Assert.Equal(0, selectorObjeect.selected);
		Assert.Equal(Color.red, Spalva(a, 0));
		Assert.Equal(Pilka, Spalva(a, 1));
		Pointer(new Vector3(2, 0, 0));
		Frames();
		Assert.Equal(-1, selectorObjeect.selected);
		Assert.Equal(Pilka, Spalva(a, 0));
		NoErrors();
	}

	// Parts 0, 1 and 2 of a car body side by side: 0 opens the doors, 1 loads menu 1 level 1 (scene 4), 2 shows text 1.
	UiSelector Body(out UiBodyElements[] parts, out UiTextBarInfo info)
	{
		UiBodyElements[] p = new UiBodyElements[3];
		UiTextBarInfo bar = null;
		UiSelector sel = Scene(() =>
		{
			// UiControl's scenos is the menu table that the loadLevel entries below are read
			// against: menu 0 is {0} and menu 1 is {0, 4}.
			Add<UiControl>(Obj("control")).scenos = new[] { new Scenos { lygis = new[] { 0 } }, new Scenos { lygis = new[] { 0, 4 } } };
			bar = Add<UiTextBarInfo>(Obj("info"));
			bar.infoTextPavadinimas = new[] { "Kapotas", "Durys" };
			bar.infoTextAprasymas = new[] { "apie kapota", "apie duris" };
			GameObject body = Obj("body");
			for (int i = 0; i < 3; i++)
			{
				// x = i * 2 - 2 puts the parts at -2, 0 and 2, so Pointer at (-1.8, -0.2), (0.2,
				// -0.2) and (2.2, -0.2) lands in triangle 0 of parts 0, 1 and 2.
				GameObject go = Part("dalis" + i, new Vector3(i * 2 - 2, 0, 0), Pilka, Pilka);
				go.transform.SetParent(body.transform);
				go.AddComponent<MeshCollider>();
				p[i] = Add<UiBodyElements>(go);
				// colorId 1 picks the material that takes the hover colour; the tests expect
				// material 1 coloured and material 0 left at Pilka.
				p[i].colorId = 1;
			}
			// nr 1 indexes the info bar texts, giving "apie duris" for part 2.
			p[2].nr = 1;
			p[2].offOn = Obj("linijosTekstas");
			UiSelector s = Add<UiSelector>(Obj("selector"));
			s.bodyList = body;
			s.infoBar = bar;
			s.animacija = Add<Animator>(Obj("masina"));
			s.animationNames = new[] { "kapotas" };
			// Part 0's entry has menu -1, and clicking part 0 in the tests sets the kapotas
			// animation bool rather than loading a level.
			s.loadLevel = new[] { new Vector2(-1, 0), new Vector2(1, 1) };
			return s;
		});
		// The out parameters are assigned only after Scene returns, because C# does not allow out
		// parameters to be used inside a lambda.
		parts = p;
		info = bar;
		return sel;
	}

	[Fact]
	public void HoveringABodyPartColoursItAndClicksOpenDoorsLoadALevelOrShowThePartText()
	{
		UiBodyElements[] parts;
		UiTextBarInfo info;
		UiSelector sel = Body(out parts, out info);
		// Scene 4 is registered after the body is built, because it is needed only when part 1 is
		// clicked.
		Engine.Scene(4, () => Obj("lygis4"));
		Frames();
		// After one frame, part 2's text object is hidden and its linija, which the test never
		// assigns, is disabled.
		Assert.False(parts[2].offOn.activeSelf);
		Assert.False(parts[2].linija.enabled);
		Pointer(new Vector3(2.2f, -0.2f, 0));
		Frames();
		Assert.Equal(sel.selectedColor, Spalva(parts[2].gameObject, 1));
		Assert.Equal(Pilka, Spalva(parts[2].gameObject, 0));
		// Clicking part 2 shows its text object and line, sets the shared UiControl text state to
		// infoTextAprasymas[1], and sets the car animator's veiksmas to 1.
		Click();
		Assert.True(parts[2].offOn.activeSelf);
		Assert.True(parts[2].linija.enabled);
		Assert.True(UiControl.textOn);
		Assert.Equal("apie duris", UiControl.infoText);
		Assert.Equal(1, sel.animacija.GetInteger("veiksmas"));
		// Moving to part 0 must return part 2's material 1 to Pilka.
		Pointer(new Vector3(-1.8f, -0.2f, 0));
		Frames();
		Assert.Equal(Pilka, Spalva(parts[2].gameObject, 1));
		Click();
		Assert.True(sel.animacija.GetBool("kapotas"));
		// Part 1's click is followed by one more frame, after which scene 4 is loaded.
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Click();
		Frames();
		Assert.Equal(4, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void ClickingTheShownPartAgainTogglesTheTextUnlessItsTextIsOff()
	{
		UiBodyElements[] parts;
		UiTextBarInfo info;
		UiSelector sel = Body(out parts, out info);
		// With pazymetaPreke set, repeated clicks on the shown part toggle UiControl.textOn.
		sel.pazymetaPreke = true;
		Frames();
		Pointer(new Vector3(2.2f, -0.2f, 0));
		Click();
		Assert.True(UiControl.textOn);
		Click();
		Assert.False(UiControl.textOn);
		Click();
		Assert.True(UiControl.textOn);
		Pointer(new Vector3(-1.8f, -0.2f, 0));
		// Two clicks on part 0 toggle kapotas on and back off, and leave textOn as part 2 left it.
		Click(); Click();
		Assert.False(sel.animacija.GetBool("kapotas"));
		Assert.True(UiControl.textOn);
		NoErrors();
	}

	[Fact]
	public void LevelObjectsLightOnHoverAndLoadTheirLevelOnClick()
	{
		// Scenes 5 and 3 are the targets of go1's zaidimoLygis and of go2's loadScene (1, 1),
		// which is level 1 of menu 1 in the scenos below.
		Engine.Scene(5, () => Obj("lygis5"));
		Engine.Scene(3, () => Obj("lygis3"));
		SelectGo go1 = null;
		SelectGo2 go3 = null;
		SelectGo2 go2 = Scene(() =>
		{
			Add<UiControl>(Obj("control")).scenos = new[] { new Scenos { lygis = new[] { 0 } }, new Scenos { lygis = new[] { 0, 3 } } };
			go1 = Add<SelectGo>(Part("lygis", new Vector3(-2, 0, 0), Pilka));
			go1.gameObject.AddComponent<MeshCollider>();
			go1.zaidimoLygis = 5;
			SelectGo2 g = Add<SelectGo2>(Part("lygis2", new Vector3(2, 0, 0), Pilka));
			g.loadScene = new Vector2(1, 1);
			// go3 at (2, 3) has select turned off and must stay Pilka.
			go3 = Add<SelectGo2>(Part("nerenkamas", new Vector3(2, 3, 0), Pilka));
			go3.select = false;
			return g;
		});
		Pointer(new Vector3(-1.8f, -0.2f, 0));
		Frames();
		Assert.Equal(go1.selectColor, Spalva(go1.gameObject));
		Pointer(new Vector3(2, 0, 0));
		// After thirteen frames over go2, go1 is back at Pilka and go2 is lit.
		Frames(13);
		Assert.Equal(Pilka, Spalva(go1.gameObject));
		Assert.Equal(go2.selectColor, Spalva(go2.gameObject));
		Assert.Equal(Pilka, Spalva(go3.gameObject));
		// Four frames off go2 are expected to lower its alpha by 0.72, to 0.28, checked to three
		// decimals.
		Pointer(new Vector3(5, 5, 0));
		Frames(4);
		Assert.Equal(1 - 0.72f, Spalva(go2.gameObject).a, 3);
		Pointer(new Vector3(2, 0, 0));
		Frames();
		Click();
		Frames();
		Assert.Equal(3, Application.loadedLevel);
		Pointer(new Vector3(-1.8f, -0.2f, 0));
		// No builder for level 0 is registered in this test, so a fresh scene is built by hand
		// with Kamera, which Pointer's positions assume, and go1; the pointer is already over
		// go1's position.
		Engine.LoadLevel(0);
		Engine.Build(() => { Kamera(); go1 = Add<SelectGo>(Part("lygis", new Vector3(-2, 0, 0), Pilka)); go1.zaidimoLygis = 5; go1.gameObject.AddComponent<MeshCollider>(); });
		Click();
		Frames();
		Assert.Equal(5, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void TheMapColoursAndSizesRegionsByModeShowsHoverTextsClosesTheMenuLateAndLoadsOnClick()
	{
		Engine.Scene(6, () => Obj("lygis6"));
		map region = null, empty = null;
		Mapper mapper = Scene(() =>
		{
			Mapper m = Add<Mapper>(Obj("mapper"));
			Add<Animator>(m.gameObject);
			m.spalvos = new[] { Color.red, Color.blue };
			m.spalva = Color.white;
			m.meniu = Add<Animator>(Obj("meniu")).gameObject;
			m.valstybesTekstas = Add<Text>(Obj("valstybe")).gameObject;
			m.aprasymoTekstas = Add<Text>(Obj("aprasymas")).gameObject;
			region = Add<map>(Part("Lietuva", Vector3.zero, Color.white, Pilka));
			region.colorNumbers = new[] { 0, 1 };
			region.pavadinimas = "Lietuva";
			region.aprasymas = new[] { "gyventojai", "plotas" };
			// value holds one entry per mode: the region's mode-1 value is 0.25, and empty's is 0.
			region.value = new[] { 0.5f, 0.25f, 0f };
			region.zaidimoLygis = 6;
			empty = Add<map>(Part("Latvija", new Vector3(2, 0, 0), Color.white));
			empty.value = new[] { 0.5f, 0f };
			return m;
		});
		Frames();
		// Mode 1 is expected to colour the region Color.Lerp(white, blue, 0.25), spalvos[1]
		// weighted by value[1]. The region whose mode-1 value is 0 should get a disabled collider
		// and stay white.
		mapper.ButtonPaspausta(1);
		Frames();
		Assert.Equal(Color.Lerp(Color.white, Color.blue, 0.25f), Spalva(region.gameObject));
		Assert.Equal(0.5f + region.animationSize, region.transform.localScale.y, 4);
		Assert.False(empty.collider.enabled);
		Assert.Equal(Color.white, Spalva(empty.gameObject));
		// Two frames over the region show its pavadinimas and aprasymas[1], the mode-1 text, and
		// open the menu with Veiksmas 1.
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Frames(2);
		Assert.Equal("Lietuva", mapper.valstybesTekstas.GetComponent<Text>().text);
		Assert.Equal("plotas", mapper.aprasymoTekstas.GetComponent<Text>().text);
		Animator meniu = mapper.meniu.GetComponent<Animator>();
		Assert.True(meniu.GetBool("OffOn"));
		Assert.Equal(1, meniu.GetInteger("Veiksmas"));
		// Fifty frames after leaving, the menu is still open and the region keeps its mode colour
		// and size; it closes within the next 55 frames.
		Pointer(new Vector3(5, 5, 0));
		Frames(50);
		Assert.True(meniu.GetBool("OffOn"));
		Assert.Equal(0.5f + region.animationSize, region.transform.localScale.y, 4);
		Assert.Equal(Pilka, Spalva(region.gameObject, 1));
		Assert.Equal(Color.Lerp(Color.white, Color.blue, 0.25f), Spalva(region.gameObject));
		Frames(55);
		Assert.False(meniu.GetBool("OffOn"));
		// Clicking the region then loads its zaidimoLygis, scene 6.
		Pointer(new Vector3(0.2f, -0.2f, 0));
		Frames();
		Click();
		Frames();
		Assert.Equal(6, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void AColourPickedFromTheTexturePaintsTheMeshAndColourControlKeepsColours()
	{
		// Left column red, right column blue.
		Texture2D tekstura = new Texture2D(2, 2);
		tekstura.SetPixel(0, 0, Color.red); tekstura.SetPixel(0, 1, Color.red);
		tekstura.SetPixel(1, 0, Color.blue); tekstura.SetPixel(1, 1, Color.blue);
		GameObject masina = null, kita = null;
		// Built with Build rather than Scene, because no camera is needed: input arrives through
		// Event.current.
		Build(() =>
		{
			masina = Part("masina", Vector3.zero, Color.white, Color.white);
			ChangeColour c = Add<ChangeColour>(Obj("spalvos"));
			c.colourTexture = tekstura;
			c.Spalvai = masina;
			c.colorNumbers = new[] { 1 };
			colorControl cc = Add<colorControl>(Obj("control"));
			cc.objektai = new[] { kita = Part("kita", Vector3.zero, Color.white) };
			cc.spalvos = new[] { Color.blue };
			return c;
		});
		// A MouseUp at (300, 110) must leave the paint alone; one at (110, 110) paints only
		// material 1, listed in colorNumbers, with (0.5, 0, 0.5), halfway between red and blue.
		Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(300, 110) };
		Frames();
		Assert.Equal(Color.white, Spalva(masina, 1));
		Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(110, 110) };
		Frames();
		Assert.Equal(new Color(0.5f, 0, 0.5f), Spalva(masina, 1));
		Assert.Equal(Color.white, Spalva(masina, 0));
		// colorControl is expected to give its objektai its spalvos through the _Color property.
		Assert.Equal(Color.blue, kita.renderer.material.GetColor("_Color"));
		NoErrors();
	}

	[Fact]
	public void TheCarIsDrivenThroughCarController()
	{
		carControl control = Build(() =>
		{
			carControl c = Add<carControl>(Obj("ui"));
			c.car = Add<CarController>(Obj("masina"));
			return c;
		});
		Frames();
		// One carMoveV(1) step moves the car 0.2 along z, and one carMoveH(1) step turns it 1.8
		// degrees.
		control.carMoveV(1);
		Assert.Equal(new Vector3(0, 0, 0.2f), control.car.transform.position);
		control.carMoveH(1);
		Assert.Equal(1.8f, control.car.transform.eulerAngles.y, 3);
		// After the 1.8 degree turn, forward is (sin 1.8°, 0, cos 1.8°), so moving back 0.2 gives
		// x = -0.2 × sin 1.8° ≈ -0.0063.
		control.carMoveV(-1);
		Assert.Equal(-0.2f * Mathf.Sin(1.8f * Mathf.Deg2Rad), control.car.transform.position.x, 4);
		NoErrors();
	}
}
