using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	[Fact]
	public void Tutorial ()
	{
		Engine.Reset ();
		tutorial tut = new GameObject ("Tutorial").AddComponent<tutorial> ();
		tut.images = new[] { new GameObject ("Image1"), new GameObject ("Image2"), new GameObject ("Image3") };
		Engine.Frame ();
		tut.leftTutorial ();
		Assert.Equal (new[] { false, false, true }, System.Array.ConvertAll (tut.images, i => i.activeSelf));
		tut.rightTutorial ();
		Assert.Equal (new[] { true, false, false }, System.Array.ConvertAll (tut.images, i => i.activeSelf));
	}
}
