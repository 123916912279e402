using UnityEngine;
using Xunit;

public class MechanismTests : Scena
{
	[Fact]
	public void SuktiTurnsItsObjectByItsSpeedEachFrame()
	{
		sukti s = Build(() => { sukti k = Add<sukti>(Obj("ratas")); k.speed = 90; return k; });
		Frames(5);
		Assert.Equal(9f, s.transform.localEulerAngles.x, 3);
		Assert.Equal(0f, s.transform.localEulerAngles.y, 3);
		NoErrors();
	}
}
