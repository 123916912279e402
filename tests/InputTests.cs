/*
 * Tests inputC, whose static fields click, inputMove, inputZoom, peleJuda and touchOn carry mouse
 * and touch input, and the moverPos and Artintojas camera parts that read those fields each frame.
 * Input state is set directly, and frames are advanced so the components can react.
 */
using UnityEngine;
using Xunit;

/// <summary>J12 mouse and touch input, J13 camera.</summary>
public class InputTests : Scena
{
	inputC Ivestis() { return Build(() => Add<inputC>(Obj("input"))); }

	[Fact]
	public void AQuickPressIsAClickAndADragInAnyDirectionGivesMoveAndMarksDragging()
	{
		Ivestis();
		Input.mousePosition = new Vector3(500, 300, 0);
		// Click presses and releases quickly. click stays true only until the next frame.
		Click();
		Assert.True(inputC.click);
		Frames();
		Assert.False(inputC.click);
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse X", -1);
		Input.SetAxis("Mouse Y", -0.5f);
		Frames();
		Assert.Equal(new Vector2(-1, -0.5f), inputC.inputMove);
		Assert.True(inputC.peleJuda);
		// After release, peleJuda clears and inputMove eases back toward zero: one frame takes x
		// from -1 to -1 + deltaTime.
		Input.SetMouseButton(0, false);
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse Y", 0);
		Frames();
		Assert.False(inputC.click);
		Assert.False(inputC.peleJuda);
		Assert.Equal(-1 + Time.deltaTime, inputC.inputMove.x, 4);
		// A wheel value of 0.5 gives a zoom of -1, with the sign reversed.
		Input.SetAxis("Mouse ScrollWheel", 0.5f);
		Frames();
		Assert.Equal(-1f, inputC.inputZoom.x);
		NoErrors();
	}

	[Fact]
	public void ALongPressOrAPressInTheExcludedStripIsNoClick()
	{
		Ivestis();
		// A press held for 15 frames is too long to count as a click.
		Input.SetMouseButton(0, true); Frames(15);
		Input.SetMouseButton(0, false); Frames();
		Assert.False(inputC.click);
		// simpleLimits.x = 100 excludes a 100-pixel strip at the right edge. A press 50 pixels in
		// is ignored, and one 150 pixels in clicks.
		inputC.simpleLimits = new Vector4(100, 0, 0, 0);
		Input.mousePosition = new Vector3(Screen.width - 50, 300, 0);
		Click();
		Assert.False(inputC.click);
		Input.mousePosition = new Vector3(Screen.width - 150, 300, 0);
		Click();
		Assert.True(inputC.click);
	}

	/// <summary>
	/// A Began then Ended touch at one point is a tap. A Moved delta of (3.2, 100) is expected to
	/// come out as an inputMove of (0.5, 2).
	/// </summary>
	[Fact]
	public void ATapIsAClickAndAOneFingerMoveIsScaledToTheScreen()
	{
		Ivestis();
		Build(Kamera);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(10, 10) } };
		Frames();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(10, 10) } };
		Frames();
		Assert.True(inputC.touchOn);
		Assert.True(inputC.click);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(3.2f, 100) } };
		Frames();
		Assert.False(inputC.click);
		Assert.Equal(0.5f, inputC.inputMove.x, 4);
		Assert.Equal(2f, inputC.inputMove.y);
		// A touch that passes through Moved is not a click, even when its position never changes.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
		{
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(10, 10) } };
			Frames();
		}
		Assert.False(inputC.click);
		NoErrors();
	}

	/// <summary>
	/// pan moves its rig, and orbit turns its target. slide moves along moveAxis and drives a
	/// slider, while far clamps its zoom to zoomLimits.
	/// </summary>
	[Fact]
	public void TheCameraPansOrbitsAndZoomsFromInputAndTheZoomButtonsAnimateTheZoom()
	{
		Ivestis();
		moverPos pan = null, orbit = null, slide = null, far = null;
		Artintojas buttons = Build(() =>
		{
			pan = Add<moverPos>(Obj("pan"));
			pan.movingTarget = Obj("rig").transform;
			pan.zoomTarget = Obj("zoomTarget").transform;
			pan.zoomTarget.localPosition = new Vector3(0, 0, 2);
			pan.transform.localPosition = new Vector3(0, 0, 5);
			orbit = Add<moverPos>(Obj("orbit"));
			orbit.judejimooTipas = moverPos.JudejimooTipas.sukti;
			orbit.zoomTipas = moverPos.ZoomTipas.none;
			orbit.zoomTarget = pan.zoomTarget;
			slide = Add<moverPos>(Obj("slide"));
			slide.judejimooTipas = moverPos.JudejimooTipas.none;
			slide.zoomTipas = moverPos.ZoomTipas.zoomMove;
			slide.zoomTarget = Obj("slideTarget").transform;
			slide.zoomTarget.localPosition = new Vector3(0, 1, 0);
			slide.moveAxis = new Vector3(0, 1, 0);
			slide.sliderTarget = Add<UnityEngine.UI.Slider>(Obj("slider")).transform;
			far = Add<moverPos>(Obj("far"));
			far.judejimooTipas = moverPos.JudejimooTipas.none;
			far.zoomTipas = moverPos.ZoomTipas.zoomMove;
			far.zoomTarget = Obj("farTarget").transform;
			far.zoomLimits = new Vector2(0.2f, 0.55f);
			Artintojas a = Add<Artintojas>(Obj("artintojas"));
			a.mover = pan;
			a.plius = Obj("plius");
			a.minus = Obj("minus");
			return a;
		});
		Frames();
		Assert.Equal(new Vector3(0, 0, 5), pan.transform.localPosition);
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse X", 1);
		Frames();
		// One unit of Mouse X moves the rig 0.3 × 400 / 768 units and turns the orbit 10 degrees
		// in that frame.
		Assert.Equal(0.3f * 400 / 768, pan.movingTarget.localPosition.x, 3);
		Assert.Equal(10f, orbit.movingTarget.localEulerAngles.y, 3);
		Input.SetMouseButton(0, false);
		Input.SetAxis("Mouse X", 0);
		// A wheel of -0.5 sets the zoom to 0.6, and pan's z goes from 5 to 5.6. slide shows 0.1 on
		// its slider and moves from y 1 to 1.1. far stops at its upper limit of 0.55 along x.
		Input.SetAxis("Mouse ScrollWheel", -0.5f);
		Frames();
		Input.SetAxis("Mouse ScrollWheel", 0);
		Assert.Equal(0.6f, pan.zoom, 4);
		Assert.Equal(5.6f, pan.transform.localPosition.z, 4);
		Assert.Equal(0.1f, slide.sliderTarget.GetComponent<UnityEngine.UI.Slider>().value, 4);
		Assert.Equal(new Vector3(0, 1.1f, 0), slide.zoomTarget.localPosition);
		Assert.Equal(new Vector3(0.55f, 0, 0), far.zoomTarget.localPosition);
		// With the limits widened to 0..1, the zoom buttons animate over frames. Zooming out ends
		// at 0.8 and hides minus; zooming in ends at 0.02 and hides plius.
		pan.zoomLimits = new Vector2(0, 1);
		buttons.ZoomOutOn();
		Frames(60);
		Assert.Equal(0.8f, pan.zoom, 4);
		Assert.False(buttons.minus.activeSelf);
		Assert.True(buttons.plius.activeSelf);
		buttons.ZoomInOn();
		Frames(60);
		Assert.Equal(0.02f, pan.zoom, 4);
		Assert.False(buttons.plius.activeSelf);
		Assert.True(buttons.minus.activeSelf);
		NoErrors();
	}
}
