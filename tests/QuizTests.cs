/*
 * Tests for the quiz and the driving round. Questions are served over local HTTP or read from a
 * TextAsset, then laid out by gklausimuGeneratorius from a prefab built in code. Jutikliai is
 * driven by placing the car on trigger boxes and running frames. Klausimai holds '#'-separated
 * entries, each a question and two answers separated by '*'.
 */
using System.Linq;
using KlausName;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J20 quiz questions and J21 the driving round.</summary>
public class QuizTests : Scena
{
	/// <summary>
	/// The second entry begins with a newline, yet the tests expect its question to come through as
	/// "Kiek?".
	/// </summary>
	const string Klausimai = "Kas?*Taip*Ne#\nKiek?*Du*Trys#Kur?*Cia*Ten";

	/// <summary>
	/// Builds the question prefab: end sits 5 along z from the root, tekstai are the question and
	/// the two answer texts, and objektai are two children of which exactly one is expected to be
	/// active.
	/// </summary>
	static Transform KlausimoPrefab()
	{
		GameObject q = Obj("klausimas");
		klausimas k = Add<klausimas>(q);
		k.end = Obj("end", q.transform).transform;
		k.end.localPosition = new Vector3(0, 0, 5);
		k.tekstai = new[] { Add<Text>(Obj("u", q.transform)), Add<Text>(Obj("a1", q.transform)), Add<Text>(Obj("a2", q.transform)) };
		k.objektai = new[] { Obj("kaire", q.transform), Obj("desine", q.transform) };
		return Engine.Prefab(q).transform;
	}

	[Fact]
	public void DownloadedQuestionsAreShuffledOntoARowOfQuestionsWithRandomSides()
	{
		string url = Serve(Klausimai);
		console log = Build(() =>
		{
			uzduotisLoader l = Add<uzduotisLoader>(Obj("loader"));
			l.url = url;
			l.debug = true;
			console c = Add<console>(Obj("console"));
			c.tekstas = Add<Text>(c.gameObject);
			return c;
		});
		// After two frames, with debug on, the console is expected to report the three downloaded
		// entries.
		Frames(2);
		Assert.Equal("www OK: 3", log.tekstas.text);
		Transform prefab = KlausimoPrefab();
		klausTest preview = null;
		gklausimuGeneratorius gen = Build(() =>
		{
			gklausimuGeneratorius g = Add<gklausimuGeneratorius>(Obj("generatorius"));
			g.generuoti = true;
			g.prefab = prefab;
			g.start = Obj("start").transform;
			g.start.position = new Vector3(0, 0, 10);
			g.pabaiga = Obj("pabaiga").transform;
			preview = Add<klausTest>(g.gameObject);
			preview.klaus = Add<klausimas>(Obj("perziura"));
			preview.klaus.tekstai = new Text[3];
			preview.klaus.objektai = new GameObject[2];
			preview.uzduotis = 1;
			preview.testas = true;
			return g;
		});
		Frames();
		Assert.Equal(3, gen.klausti.Length);
		// The first question stands at start's z 10 and each next one at the previous one's end, 5
		// further on, giving 10, 15 and 20; pabaiga is expected at the last one's end.
		Assert.Equal(new[] { 10f, 15f, 20f }, gen.klausti.Select(k => k.transform.position.z));
		Assert.Equal(gen.klausti[2].end.position, gen.pabaiga.position);
		// The questions are compared sorted because their order is shuffled.
		Assert.Equal(new[] { "Kas?", "Kiek?", "Kur?" }, gen.klausti.Select(k => k.uzduotis).OrderBy(u => u));
		foreach (klausimas k in gen.klausti)
		{
			Uzduotys q = uzduotisLoader.klausimai.First(u => u.uzduotis == k.uzduotis);
			// Invert swaps which answer goes into which text and which of the two objektai is
			// active.
			Assert.Equal(k.Invert ? q.atsakymas1 : q.atsakymas2, k.tekstai[1].text);
			Assert.Equal(k.Invert ? q.atsakymas2 : q.atsakymas1, k.tekstai[2].text);
			Assert.Equal(k.Invert, k.objektai[1].activeSelf);
			Assert.NotEqual(k.Invert, k.objektai[0].activeSelf);
		}
		// The preview klausTest with uzduotis 1 shows the generator's klausimai[1].
		Assert.Equal(gen.klausimai[1].uzduotis, preview.klaus.uzduotis);
		// After Reset and a frame, three questions are again under start and none of klausti is
		// destroyed; Assert.True(k) relies on the Unity object's bool conversion.
		gen.Reset();
		Frames();
		Assert.Equal(3, gen.start.childCount);
		Assert.All(gen.klausti, k => Assert.True(k));
		NoErrors();
	}

	[Fact]
	public void TheTextAssetIsReadAsTheDownloadAndAnEntryWithoutThreeFieldsIsLeftOut()
	{
		// Only the first entry has three fields; "Be lauku" has one and "Kur?*Cia" has two, so a
		// single entry is read.
		Uzduotys[] read = uzduotisLoader.TextLoader("Kas?*Taip*Ne#Be lauku#Kur?*Cia");
		Assert.Equal(new[] { "Kas?", "Taip", "Ne" }, new[] { read[0].uzduotis, read[0].atsakymas1, read[0].atsakymas2 });
		Assert.Single(read);
		gklausimuGeneratorius gen = Build(() =>
		{
			gklausimuGeneratorius g = Add<gklausimuGeneratorius>(Obj("generatorius"));
			// Checked right after Build, with no frames run: the extra entry without answers and
			// the empty entry after the last '#' are expected to be dropped, leaving the three of
			// Klausimai in any order.
			g.txtKlausimai = new TextAsset(Klausimai + "#Be atsakymu#");
			g.uzduociuKiekis = 0;
			return g;
		});
		Assert.Equal(uzduotisLoader.TextLoader(Klausimai).Select(q => q.uzduotis + q.atsakymas1 + q.atsakymas2).OrderBy(s => s),
			gen.klausimaiLoaded.Select(q => q.uzduotis + q.atsakymas1 + q.atsakymas2).OrderBy(s => s));
	}

	Jutikliai car;

	// The car at the origin; triggers start (z 5), right answer (z 10 and z 30), wrong answer (z 15), end (z 20); the floor far below.
	void Trasa()
	{
		car = Build(() =>
		{
			Obj("start").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 5);
			Obj("teisingas").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 10);
			Obj("neteisingas").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 15);
			Obj("end").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 20);
			Obj("teisingas").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 30);
			// Only the five boxes made so far become triggers; the floor and the car's collider
			// are added afterwards and stay solid.
			foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>()) c.isTrigger = true;
			Obj("gindys").AddComponent<BoxCollider>().transform.position = new Vector3(0, -10, 0);
			GameObject go = Obj("masina");
			go.AddComponent<BoxCollider>();
			Add<ObjectResetter>(go);
			Jutikliai j = Add<Jutikliai>(go);
			j.tekstas = Add<Text>(Obj("laikas"));
			j.klaida = Add<Text>(Obj("klaida"));
			j.taskai = Add<Text>(Obj("taskai"));
			j.endTaskai = Add<Text>(Obj("endTaskai"));
			j.rezultatas = Add<Text>(Obj("rezultatas"));
			j.pabaiga = Add<Animator>(Obj("pabaiga")).gameObject;
			j.informacija = Add<Animator>(Obj("informacija")).gameObject;
			j.laikas = Add<Animator>(Obj("laikoJuosta")).gameObject;
			j.jostick = Obj("jostick");
			return j;
		});
		Frames();
	}

	/// <summary>
	/// Teleports the car and runs frames, so triggers are entered by placement rather than by
	/// driving.
	/// </summary>
	void Drive(float z, float y = 0, int frames = 1)
	{
		car.transform.position = new Vector3(0, y, z);
		Frames(frames);
	}

	[Fact]
	public void ARoundStartsScoresAnswersFinishesWithTheScoreAndRecordAndStartsAgain()
	{
		Trasa();
		Assert.Equal("0:30.0", car.tekstas.text);
		// Fifty frames after the start trigger take the clock from 0:30.0 to 0:29.0, one second.
		Drive(5, 0, 50);
		Assert.Equal("0:29.0", car.tekstas.text);
		Drive(10);
		Assert.Equal(10, car.points);
		Assert.Equal("Taškai: 10", car.taskai.text);
		Drive(15);
		Drive(20);
		// Reaching the end removes the wrong-answer box at z 15, hides the joystick and stores the
		// score of 54 as the record under taskai.
		Assert.Null(GameObject.Find("neteisingas"));
		Assert.Equal(1, car.pabaiga.GetComponent<Animator>().GetInteger("veiksmas"));
		Assert.False(car.jostick.activeSelf);
		Assert.Equal("Jūsų taškai: 54", car.endTaskai.text);
		Assert.Equal("Žaidimo rekordas: 54", car.rezultatas.text);
		Assert.Equal(54f, PlayerPrefs.GetFloat("taskai"));
		Drive(25, 0, 10);
		// Isnaujo brings back the joystick and clears the points; 55 frames later the car is back
		// at the origin.
		car.Isnaujo();
		Assert.True(car.jostick.activeSelf);
		Assert.Equal(0, car.points);
		Frames(55);
		Assert.Equal(Vector3.zero, car.transform.position);
		NoErrors();
	}

	[Fact]
	public void AFallKeepsOnlyThePointsZeroPointsScoreZeroAndTheRecordStays()
	{
		Trasa();
		PlayerPrefs.SetFloat("taskai", 40);
		// The fall onto the floor at y -10 ends the round with the 10 points from the answer at z
		// 30; the stored record of 40 is higher and stays.
		Drive(5); Drive(30); Drive(0, -10);
		Assert.Equal("Jūsų taškai: 10", car.endTaskai.text);
		Assert.Equal("Žaidimo rekordas: 40", car.rezultatas.text);
		car.Isnaujo(); Frames(55);
		Drive(5); Drive(20);
		Assert.Equal("Jūsų taškai: 0", car.endTaskai.text);
		car.Isnaujo(); Frames(55);
		// 1501 frames at one second per 50 frames make 30.02 s, past the 30 s clock, so time runs
		// out and the record stays 40.
		Drive(5, 0, 1501);
		Assert.Equal("Laikas baigėsi", car.klaida.text);
		Assert.Equal(1, car.laikas.GetComponent<Animator>().GetInteger("veiksmas"));
		Assert.Equal("0:00.0", car.tekstas.text);
		Assert.Equal(40f, PlayerPrefs.GetFloat("taskai"));
		NoErrors();
	}

	[Fact]
	public void FloatToTimeWritesTheFormatsTheGameUses()
	{
		Jutikliai j = new GameObject("j").AddComponent<Jutikliai>();
		// A format outside the ones handled gives "error".
		Assert.Equal("1:15.4", j.FloatToTime(75.4f, "#0:00.0"));
		Assert.Equal("0:05.0", j.FloatToTime(5f, "0:00.0"));
		Assert.Equal("02:05", j.FloatToTime(125f, "#00:00"));
		Assert.Equal("15:4", j.FloatToTime(75.4f, "00.0"));
		Assert.Equal("error", j.FloatToTime(1f, "mm:ss"));
	}
}
