// Tests of the rules the jobs rest on.
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void BezierRunsFromTheFirstPointToTheLastWhateverTheControlOffsets()
	{
		Bezier bezier = new Bezier(new Vector3(1, 2, 0), new Vector3(5, 5, 0), new Vector3(-7, 3, 0), new Vector3(10, -4, 0));
		Assert.Equal(new Vector3(1, 2, 0), bezier.GetPointAtTime(0));
		Assert.Equal(new Vector3(10, -4, 0), bezier.GetPointAtTime(1));
		bezier.p3 = new Vector3(20, 0, 0);
		Assert.Equal(new Vector3(20, 0, 0), bezier.GetPointAtTime(1));
	}
}
