// Stand-in for the anti-cheat library (CodeStage.AntiCheat.ObscuredTypes). The game imports the
// namespace but names none of its types (its saved values are plain fields). An assembly records a
// namespace only through a type in it, so one internal marker type carries the namespace.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	internal static class NamespaceMarker { }
}
