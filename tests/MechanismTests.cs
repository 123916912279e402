/*
 * Frame-driven tests for the scene's mechanism and helper components: rotators, a crank with its
 * rod and piston, engine-driven parts, copiers, texture scroll, particle pause, followers,
 * animator toggles and line tools. Each test builds its objects, advances frames and compares
 * transforms, colours and names with numbers worked out from the settings.
 */
using UnityEngine.UI;
using UnityEngine;
using Xunit;

public class MechanismTests : Scena
{
	/// <summary>
	/// 9 degrees after 5 frames is 1.8 degrees a frame. That matches 90 degrees per second over
	/// 0.02 s frames, and only x turns.
	/// </summary>
	[Fact]
	public void SuktiTurnsItsObjectByItsSpeedEachFrame()
	{
		sukti s = Build(() => { sukti k = Add<sukti>(Obj("ratas")); k.speed = 90; return k; });
		Frames(5);
		Assert.Equal(9f, s.transform.localEulerAngles.x, 3);
		Assert.Equal(0f, s.transform.localEulerAngles.y, 3);
		NoErrors();
	}

	/// <summary>
	/// The crank pin sits 1 unit up from the engine and the piston 3 up. That makes a rod of length
	/// 2 and a piston range from 1 to 3.
	/// </summary>
	motionOption Crank(float rotation)
	{
		return Build(() =>
		{
			motionOption m = Add<motionOption>(Obj("svirtis"));
			m.activate = true;
			m.rotation = rotation;
			m.variklis = Obj("variklis").transform;
			m.mover = Obj("alkune").transform;
			m.mover.position = new Vector3(0, 1, 0);
			m.lookAtTarget = Obj("stumoklis").transform;
			m.lookAtTarget.position = new Vector3(0, 3, 0);
			m.ugnis = Obj("ugnis").transform;
			return m;
		});
	}

	/// <summary>
	/// With rotation 90 and the engine turned 180, the pin is one unit to the side. With a rod of
	/// 2, the piston sits at √(2² − 1²) = √3 and the rod leans asin(1/2) = 30°.
	/// </summary>
	[Fact]
	public void TheCrankSolvesTheRodTriangleAndThePartsFollowTheDrivingRotation()
	{
		motionOption m = Crank(90);
		motionRFlow flow = null;
		motionIpurskimas parts = null;
		Build(() =>
		{
			flow = Add<motionRFlow>(Obj("flow"));
			flow.variklis = m.variklis;
			flow.greitis = 2;
			flow.ofSet = 10;
			parts = Add<motionIpurskimas>(Obj("ipurskimas"));
			parts.variklis = m.variklis;
			parts.on = parts.colorOn = true;
			parts.dalys = new[] { Obj("voztuvas").transform };
			parts.daliuLaipsnis = new[] { new Vector2(90, 270) };
			parts.nuotolis = new Vector3(0, 1, 0);
			parts.kapsule = new[] { Part("kapsule", Vector3.zero, Color.white) };
			parts.offSet = new float[] { 0 };
			parts.test = new int[1];
			parts.stadijos = new[] { new Vector2(0, 120), new Vector2(120, 240), new Vector2(240, 360) };
			parts.stadijosSpalva = new[] { Color.red, new Color(0, 1, 0), Color.blue };
			return flow;
		});
		m.variklis.localEulerAngles = new Vector3(0, 0, 180);
		Frames();
		Assert.Equal(Mathf.Sqrt(3), m.lookAtTarget.localPosition.y, 4);
		Assert.Equal(30f, m.transform.localEulerAngles.z, 3);
		Assert.Equal(new Vector3(1, 3 - 2.5f * Mathf.Sqrt(3) / 3, 1), m.ugnis.localScale);
		Assert.Equal(new Vector3(0, 1, 0), m.transform.position);
		// The flow angle is greitis times the engine angle plus ofSet: 180 × 2 + 10 = 370, which
		// reads as 10.
		Assert.Equal(10f, flow.transform.localEulerAngles.z, 3);
		Assert.Equal(new Vector3(0, 1, 0), parts.dalys[0].localPosition);
		Assert.Equal(Color.blue, Spalva(parts.kapsule[0]));
		m.variklis.localEulerAngles = new Vector3(0, 0, 150);
		Frames();
		// Within its 90-270 window, the part moves by nuotolis scaled by the angle's progress. At
		// 180 that is the full 1; at 150 it is (150 − 90) / 90 = 2/3.
		Assert.Equal(new Vector3(0, 2f / 3, 0), parts.dalys[0].localPosition);
		Assert.Equal(new Color(0, 0.5f, 0.5f), Spalva(parts.kapsule[0]));
		NoErrors();
	}

	/// <summary>
	/// With the engine at 0, rotation 90 leans the rod to 330 (−30°). At 180 the pin is at the
	/// bottom and the piston at 2 − 1 = 1; at 360 the pin is at the top and the piston at 1 + 2 =
	/// 3.
	/// </summary>
	[Fact]
	public void PastHalfATurnTheRodLeansTheOtherWay()
	{
		motionOption m = Crank(90);
		Frames();
		Assert.Equal(330f, m.transform.localEulerAngles.z, 3);
		Assert.Equal(Mathf.Sqrt(3), m.lookAtTarget.localPosition.y, 4);
		m.rotation = 180;
		Frames();
		Assert.Equal(1f, m.lookAtTarget.localPosition.y, 3);
		m.rotation = 360;
		Frames();
		Assert.Equal(3f, m.lookAtTarget.localPosition.y, 2);
	}

	/// <summary>
	/// Over 50 frames the rotator turns 10 degrees, and copy 0 takes the target's 40° turn. Copy 1
	/// takes the target's position scaled by corection per axis: (10·0.5, 4·0, 2·1) = (5, 0, 2).
	/// Copy 2 circles at radius 5 and reaches 20°, and copy 3 keeps zero angles.
	/// </summary>
	[Fact]
	public void RotatorsCopiersTextureScrollAndParticlePauseWorkOverTheFrames()
	{
		Transform target = null;
		reapeter[] copies = new reapeter[4];
		offset scroll = null;
		pauseParticles particles = null;
		MC_AutoRotate earth = Build(() =>
		{
			target = Obj("target").transform;
			target.position = new Vector3(10, 4, 2);
			target.localEulerAngles = new Vector3(0, 40, 0);
			for (int i = 0; i < 4; i++)
			{
				copies[i] = Add<reapeter>(Obj("kopija" + i));
				copies[i].aktyvus = true;
				copies[i].target = target;
				copies[i].busenos = (reapeter.Busenos)i;
				copies[i].corection = new Vector3(0.5f, 0, 1);
			}
			copies[2].transform.position = new Vector3(5, 0, 0);
			scroll = Add<offset>(Part("juosta", Vector3.zero, Color.white));
			scroll.animate = scroll.secondColor = true;
			scroll.offsetAxis = new Vector2(1, -1);
			particles = Add<pauseParticles>(Obj("dumai"));
			Add<ParticleSystem>(particles.gameObject);
			MC_AutoRotate r = Add<MC_AutoRotate>(Obj("zeme"));
			r.rotation = new Vector3(0, 10, 0);
			return r;
		});
		Frames(50);
		Assert.Equal(10f, earth.transform.eulerAngles.y, 2);
		Assert.Equal(40f, copies[0].transform.localEulerAngles.y, 3);
		Assert.Equal(new Vector3(5, 0, 2), copies[1].transform.position);
		Vector3 orbit = copies[2].transform.position;
		Assert.Equal(5f, orbit.magnitude, 3);
		Assert.Equal(-5 * Mathf.Sin(20 * Mathf.Deg2Rad), orbit.z, 3);
		Assert.Equal(new Vector3(0, 0, 0), copies[3].transform.eulerAngles);
		// The main texture scrolls along offsetAxis, and secondColor sets the "_Spalva" offset to
		// (0.5, 0.5).
		Material m = scroll.renderer.material;
		Assert.Equal(new Vector2(0.49f, -0.49f), m.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.5f, 0.5f), m.GetTextureOffset("_Spalva"));
		Assert.True(particles.particleSystem.isPlaying);
		// Setting pause is expected to pause the playing particle system on the next frame.
		particles.pause = true; Frames();
		Assert.True(particles.particleSystem.isPaused);
		NoErrors();
	}

	/// <summary>
	/// follow keeps its (1, 1, 0) offset from the target, and carFollow sits on the target. Both
	/// look components face the camera with forward (0, 0, -1), while the UI one's child is
	/// expected to face the opposite way.
	/// </summary>
	[Fact]
	public void FollowersKeepToTheirTargetsOrFaceTheCamera()
	{
		Transform target = null, start = null, end = null;
		UiFolow follow = null;
		UiCarFolow carFollow = null;
		UiCameraFolow label = null;
		lookAtCamera look = null;
		UiLookAtCamera uiLook = null;
		Build(() =>
		{
			Kamera();
			target = Obj("target").transform;
			follow = Add<UiFolow>(Obj("follow"));
			follow.transform.position = new Vector3(1, 1, 0);
			follow.target = target;
			carFollow = Add<UiCarFolow>(Obj("carFollow"));
			carFollow.target = target;
			label = Add<UiCameraFolow>(Obj("label"));
			label.start = start = Obj("start").transform;
			label.end = end = Obj("end").transform;
			end.position = new Vector3(300, 0, 0);
			label.tekstas = Obj("tekstas").transform;
			label.linijosStoris = (RectTransform)new GameObject("storis", typeof(RectTransform)).transform;
			look = Add<lookAtCamera>(Obj("look"));
			look.transform.position = new Vector3(0, 0, 10);
			uiLook = Add<UiLookAtCamera>(Obj("uiLook"));
			uiLook.transform.position = new Vector3(0, 0, 10);
			Obj("vaikas", uiLook.transform);
			return follow;
		});
		target.position = new Vector3(5, 0, 0);
		Frames();
		Assert.Equal(new Vector3(6, 1, 0), follow.transform.position);
		Assert.Equal(target.position, carFollow.transform.position);
		Assert.Equal(new Vector3(36, 0, 0), label.transform.position);
		Assert.Equal(600f, label.transform.localScale.x, 3);
		Assert.Equal(0.6f, label.tekstas.localScale.x, 4);
		Assert.Equal(2.6f, label.linijosStoris.rect.size.x, 4);
		Assert.Equal(new Vector3(0, 0, -1), look.transform.forward);
		Assert.Equal(new Vector3(0, 0, -1), uiLook.transform.forward);
		Assert.Equal(new Vector3(0, 0, 1), uiLook.transform.GetChild(0).forward);
		NoErrors();
	}

	/// <summary>
	/// Three steps wrap Veiksmas through 1, 2 and back to 0. MeniuOfOn sets "meniuOn", and
	/// ButtonPaspausta(1) toggles the bool named boolName[1]. randomAnim starts its animator at a
	/// non-zero point.
	/// </summary>
	[Fact]
	public void AnimatorButtonsStepAndToggleTheirValuesAndAnimationsStartAtARandomPoint()
	{
		Animacija steps = null;
		meniuFirst menu = null;
		PelnasAnim pelnas = null;
		randomAnim random = Build(() =>
		{
			steps = Add<Animacija>(Obj("animacija"));
			Add<Animator>(steps.gameObject);
			steps.veiksmuKiekis = 3;
			menu = Add<meniuFirst>(Obj("meniu"));
			menu.targetAnim = Add<Animator>(Obj("meniuAnim")).gameObject;
			pelnas = Add<PelnasAnim>(Obj("pelnas"));
			Add<Animator>(pelnas.gameObject);
			pelnas.anim = new bool[2];
			pelnas.boolName = new[] { "a", "b" };
			randomAnim r = Add<randomAnim>(Obj("random"));
			Add<Animator>(r.gameObject);
			return r;
		});
		Frames();
		steps.kitasVeiksmas(); steps.kitasVeiksmas();
		Assert.Equal(2, steps.GetComponent<Animator>().GetInteger("Veiksmas"));
		steps.kitasVeiksmas();
		Assert.Equal(0, steps.GetComponent<Animator>().GetInteger("Veiksmas"));
		menu.MeniuOfOn();
		Assert.True(menu.targetAnim.GetComponent<Animator>().GetBool("meniuOn"));
		pelnas.ButtonPaspausta(1);
		Assert.True(pelnas.GetComponent<Animator>().GetBool("b"));
		pelnas.ButtonPaspausta(1);
		Assert.False(pelnas.GetComponent<Animator>().GetBool("b"));
		float t = random.GetComponent<Animator>().normalizedTime;
		Assert.InRange(t, 0f, 1f);
		Assert.NotEqual(0f, t);
		NoErrors();
	}

	[Fact]
	public void LineToolsMakeNameAndDrawTheLinesAndLabels()
	{
		// Play mode is switched off with the editor flag on, so the line tools run as they would
		// in the editor.
		Application.isPlaying = false;
		Application.isEditor = true;
		LineCreeator creator = null;
		UiLineAnimator lines = null;
		Rename rename = null;
		Build(() =>
		{
			Kamera();
			GameObject line = Obj("linija");
			Add<LineAnimation>(line).target = new[] { Obj("taskas", line.transform), Obj("galas", line.transform) };
			Add<LineRenderer>(line);
			GameObject text3d = Obj("tekstas3D");
			Add<Text>(Obj("Text", text3d.transform));
			creator = Add<LineCreeator>(Obj("creator"));
			creator.linija = Engine.Prefab(line);
			creator.tekstas = Engine.Prefab(Add<Text>(Obj("tekstas")).gameObject);
			creator.tekstas3D = Engine.Prefab(text3d);
			creator.linijos = Obj("linijos").transform;
			creator.canvas = Obj("canvas").transform;
			creator.canvas3D = Obj("canvas3D").transform;
			lines = Add<UiLineAnimator>(Obj("uiLines"));
			GameObject uiLine = Obj("uiLine", lines.transform);
			Add<UiLineUpdate>(uiLine);
			Add<LineRenderer>(uiLine);
			Add<Text>(Obj("label", uiLine.transform));
			for (int i = 0; i < 3; i++) Add<UiLinija>(Obj("p", uiLine.transform)).transform.localPosition = new Vector3(i, 0, 0);
			Add<GraphicRaycaster>(uiLine);
			lines.pavadinimai = new[] { "Front door" };
			lines.linijosStoris = 2;
			rename = Add<Rename>(Obj("sienos"));
			Obj("a", rename.transform); Obj("b", rename.transform);
			rename.pavadinimas = "Wall";
			return creator;
		});
		// The first generate pass makes a line with a canvas text. The second, with erdveje set,
		// makes a line with a 3D text; its Text child is recorded, and the child's parent is that
		// line's end target.
		creator.generate = true; Frames();
		creator.erdveje = creator.generate = true; Frames();
		LineInfo info = creator.GetComponent<LineInfo>();
		Assert.Equal(2, info.linijos.Length);
		Assert.Same(info.tekstai[0], info.linijos[0].GetComponent<LineAnimation>().tekstas);
		Assert.Equal("Text", info.tekstai[1].name);
		Assert.Same(info.tekstai[1].transform.parent.gameObject, info.linijos[1].GetComponent<LineAnimation>().target[1]);
		// update renames from informacija, cut to four characters and numbered from 1, and sets
		// the text: "Engine" becomes "Engi", while "Ra" stays as it is.
		info.informacija = new[] { "Engine", "Ra" };
		info.update = true; Frames();
		Assert.Equal(new[] { "text_1_Engi", "linija_1_Engi", "Engine", "linija_2_Ra" },
			new[] { info.tekstai[0].name, info.linijos[0].name, info.tekstai[0].GetComponent<Text>().text, info.linijos[1].name });
		LineAnimation anim = info.linijos[1].GetComponent<LineAnimation>();
		anim.target[0].transform.position = new Vector3(1, 2, 3);
		// Once aktivus is set, the line's first point is drawn at target[0].
		anim.aktivus = true; Frames();
		Assert.Equal(new Vector3(1, 2, 3), anim.lineRenderer.GetPosition(0));
		// UiLineAnimator names the line from the first word of its title and draws one point per
		// UiLinija child. It names those children "01" to "03", uses linijosStoris as the width
		// and disables the raycaster.
		GameObject uiLineGo = lines.allLines[0];
		LineRenderer drawn = uiLineGo.GetComponent<LineRenderer>();
		Assert.Equal("line-Front", uiLineGo.name);
		Assert.Equal(3, drawn.positionCount);
		Assert.Equal(new Vector3(2, 0, 0), drawn.GetPosition(2));
		Assert.Equal("03", uiLineGo.GetComponentsInChildren<UiLinija>()[2].name);
		Assert.Equal(2f, drawn.startWidth);
		Assert.False(uiLineGo.GetComponent<GraphicRaycaster>().enabled);
		// UiLineUpdate keeps redrawing a moved point after UiLineAnimator is disabled.
		uiLineGo.GetComponentsInChildren<UiLinija>()[2].transform.localPosition = new Vector3(5, 0, 0);
		lines.enabled = false; Frames();
		Assert.Equal(new Vector3(5, 0, 0), drawn.GetPosition(2));
		// atnaujinti renames the children as pavadinimas plus a 1-based index.
		rename.atnaujinti = true; Frames();
		Assert.Equal("Wall_2", rename.transform.GetChild(1).name);
		NoErrors();
	}
}
