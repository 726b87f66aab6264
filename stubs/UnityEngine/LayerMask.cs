// Stand-in for UnityEngine.LayerMask: a bit mask of layers, and layer names to indices.
namespace UnityEngine
{
    public struct LayerMask
    {
        int mask;

        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

        // only Unity's built-in layers exist here; the project's own layers are not set up
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }
    }
}
