// Stand-in for the Sponge SDK namespace: nothing of it is called, the namespace only has to exist.
namespace Sponge
{
	internal static class SpongeNamespace
	{
	}
}
