using UnityEngine;
using Xunit;

public class JobTests
{
	public JobTests()
	{
		Application.LoadLevel("scene1");
	}

	[Fact]
	public void TrafficDrivesAtItsOwnSpeedAndAxis()
	{
		GameObject car = new GameObject("traffic"), car1 = new GameObject("traffic 1"), car2 = new GameObject("traffic 2");
		car.AddComponent<otherCarsMove>();
		car1.AddComponent<otherCarsMove1>();
		car2.AddComponent<otherCarsMove2>();
		for (int i = 0; i < 10; i++)
			Engine.Frame(0.1f);
		Assert.Equal(3, car.transform.position.z, 3);
		Assert.Equal(2.5, car1.transform.position.z, 3);
		Assert.Equal(3, car2.transform.position.x, 3);
	}
}
