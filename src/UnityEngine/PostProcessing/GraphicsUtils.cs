namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Graphics helpers of the post-processing code.
    /// </summary>
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}
