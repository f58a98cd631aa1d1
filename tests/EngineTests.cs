using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
	[Fact]
	public void SceneObjectRunsItsStartOnTheFirstFrame()
	{
		Engine.Reset();
		GameObject sign = new GameObject("Tip");
		sign.AddComponent<TextMesh>().text = "one two three four five six";
		sign.AddComponent<WordWrap_Code>().Amt = 10;
		Engine.Frame(1f / 60);
		Assert.Equal("one two\nthree four\nfive six", sign.GetComponent<TextMesh>().text);
	}
}
