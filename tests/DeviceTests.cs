using UnityEngine;
using Xunit;

/// <summary>
/// The share and store links, the machine on the title and the letterbox, on the objects of Title.
/// </summary>
public class DeviceTests : PlayerTest
{
	[Fact]
	public void ShareCapturesThenPostsByPlatform ()
	{
		var android = Run ("send Twitter Exec", "show");
		Assert.Contains ("post: OTHER " + Const.APPLICATION_NAME_FOR_SNS + " https://play.google.com/store/apps/details?id=" + Const.ANDROID_PACKAGE_NAME + " " + Application.persistentDataPath + "/screenshot.png\n", android);
		Assert.Contains ("screenshot: screenshot.png", android);

		Restart ("platform=IPhonePlayer");
		Assert.Contains ("post: TWITTER " + Const.APPLICATION_NAME_FOR_SNS + " http://itunes.apple.com/jp/app/", Run ("send Twitter Exec", "show"));

		Restart ("platform=LinuxPlayer");
		var linux = Run ("send Twitter Exec", "show");
		Assert.Contains ("post: \n", linux);
		Assert.Contains ("screenshot: screenshot.png", linux);
	}

	[Fact]
	public void StoreLinkOpensTheStorePage ()
	{
		Assert.Contains ("url: https://apps.example/app/id000000000?mt=8", Run ("send AppStore Exec", "show"));
	}

	[Fact]
	public void MachinePlaysOnTheFifthTapOnly ()
	{
		Run ("send caMachine OnMouseDown", "send caMachine OnMouseDown", "send caMachine OnMouseDown", "send caMachine OnMouseDown");
		Assert.DoesNotContain ("arubiAnimation", Run ("show"));
		Run ("send caMachine OnMouseDown");
		Assert.Contains ("state=arubiAnimation", Run ("show"));
	}

	[Theory]
	[InlineData ("screen=1080x1920", 0, 0.03125f, 1, 0.9375f)]
	[InlineData ("screen=1080x1440", 0.1f, 0, 0.8f, 1)]
	public void LetterboxKeepsFiveToThreePortrait (string screen, float x, float y, float width, float height)
	{
		Restart (screen);
		var rect = Get<Camera> ("Main Camera").rect;
		Assert.Equal (new[] { x, y, width, height }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs (a - b) < 1e-5);
	}
}
