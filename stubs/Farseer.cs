// Stand-in for the Farseer Physics engine: the two types that IBounceArea names; nothing calls them.
namespace FarseerPhysics.Dynamics
{
	public class Body
	{
	}

	public class World
	{
	}
}
