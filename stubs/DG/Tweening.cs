// Stand-in for DOTween: the scripts only write `using DG;` and `using DG.Tweening;` and call
// nothing from them, so the two namespaces exist and hold nothing the game uses.
namespace DG
{
    internal static class NamespaceMarker
    {
    }
}

namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}
