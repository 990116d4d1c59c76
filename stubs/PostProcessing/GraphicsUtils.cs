// Stand-in of the post-processing package's GraphicsUtils (not the package itself): only the
// member the game calls. It is compiled into the game's assembly.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}
