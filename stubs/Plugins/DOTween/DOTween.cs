// Stand-in for the DOTween plug-in (namespace DG.Tweening). The game's code only imports the namespace
// (SystemManager.cs: `using DG.Tweening;`) and starts no tween, so only the namespace and its static entry class
// are here; nothing is animated.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static readonly string Version = "stand-in";

        /// <summary>No tween ever runs in this stand-in: there is nothing to kill.</summary>
        public static int KillAll(bool complete = false) { return 0; }
    }
}
