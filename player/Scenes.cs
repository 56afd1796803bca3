// The scenes in build order, built in code.
public static class Scenes
{
	public static void Register ()
	{
	}
}
