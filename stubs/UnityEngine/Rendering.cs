// Stand-in for Unity's UnityEngine.Rendering.SortingGroup: a plain holder of its sorting values.
namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
