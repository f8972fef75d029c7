using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void PlayLoadsVehicleSelection()
	{
		Load(0);
		Find("MainMenu").SendMessage("PlayBtnClicked");
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
	}
}
