/*
 * Moves the boss, shakes the camera and zooms it, and checks that the camera goes back to its
 * framing each time. With the boss at x 10, the camera and the far background stay at x 0 while
 * the head stays in view. A shake ends within a second, and a red-bordered zoom to size 1.5
 * returns to 6.4 with the border faded to alpha 0.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
	[Fact]
	public void TheCameraKeepsTheWholeStageInViewWhereverTheBossGoesShakesAndZooms()
	{
		GameStart.NewGame();
		CameraScript camera = Camera.main.GetComponent<CameraScript>();
		Transform far = GameObject.Find("GameView(Clone)/Background/Far").transform;
		BossScript boss = BossScript.GetBossObject();
		Engine.Frame();
		Assert.Equal(0, camera.transform.position.x, 3);

		BossHandler.instance.MoveBossTo(boss, new Vector3(10, 0, -0.5f));
		Engine.Step(3);
		Assert.Equal(0, camera.transform.position.x, 3);
		Assert.Equal(0, camera.transform.position.y, 3);
		// The far background stays in place as well, so it does not follow the boss either.
		Assert.Equal(0, far.position.x, 3);
		Assert.InRange(Camera.main.WorldToViewportPoint(boss.HeadObject.transform.position).x, 0, 1);

		camera.shakeCamera(0.5f, 1);
		Engine.Frame();
		Assert.True(camera.isShaking);
		Engine.Step(1);
		Assert.False(camera.isShaking);
		Assert.Equal(0, camera.transform.position.x, 3);

		BossHandler.instance.MoveBossTo(boss, new Vector3(0, 0, -0.5f));
		// The zoom targets the head; the step of 0.8 seconds lets it reach its size before the
		// check.
		camera.ZoomToTransform(1.5f, 0.5f, 0.5f, 0.5f, boss.HeadObject.transform, true, Color.red);
		Engine.Step(0.8f);
		Assert.Equal(1.5f, Camera.main.orthographicSize, 3);
		Assert.Equal(Color.red, camera.whiteBorder.color);
		Engine.Step(2);
		Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
		Assert.Equal(0, camera.whiteBorder.color.a, 3);
	}
}
