// Tests of the DirectTap sample scene and the camera info.
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the Sample scene through the Play host and checks the plug-in calls echoed to Output as
/// its startup, two buttons and the Escape key fire. It then checks that GlobalCameraInfo keeps the
/// first screen size it is given.
/// </summary>
public class SampleTests : Play
{
	[Fact]
	public void SampleStartsDirectTapAndItsButtonsReachThePlugIn()
	{
		this.Start("Sample");
		this.Run("frames 2");
		Assert.Contains("DirectTap.start(YOUR_UNITY_APPLICATION_CODE, {'fullscreenOrientation':2, 'iconPosition':'bottom-left', 'iconSize':100}, True)", this.Output.ToString());
		Assert.Contains("DirectTap.showIcon({'iconSize':75})", this.Output.ToString());

		// The buttons stand 60 pixels apart from 110 below the top, 300 wide about the middle.
		this.Run("press 568 510", "frames 1", "release");
		// The lower button asks for a full screen that has not loaded yet, so only the refusal
		// message appears.
		Assert.Contains("DIRECTTAP_UNITY Can't be shown because : Not yet fully loaded", this.Output.ToString());
		this.Run("press 568 270", "frames 1", "release");
		Assert.Contains("DirectTap.dismissIcon()", this.Output.ToString());
		Assert.False(Engine.QuitRequested);
		// Quit is asserted false just before, so the quit request comes from Escape, after the
		// finish screen call.
		this.Run("key Escape", "frames 1");
		Assert.Contains("DirectTap.showFinishScreen(True, True)", this.Output.ToString());
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void CameraInfoKeepsTheFirstScreenSize()
	{
		// The flag is static and outlives other tests, so it is cleared first; otherwise the first
		// SetInit would also be ignored.
		GlobalCameraInfo.screenInitFlg = false;
		GlobalCameraInfo.SetInit(1136, 640);
		// The first call set the flag, so this size is dropped.
		GlobalCameraInfo.SetInit(800, 480);
		Assert.Equal(1136, GlobalCameraInfo.screenWidth);
		Assert.Equal(640, GlobalCameraInfo.screenHeight);
	}
}
