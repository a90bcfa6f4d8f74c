namespace ObreLia
{
    public partial class DelegateHelper
    {
        /// <summary>DelegateHelper has no steps, so its table stays empty.</summary>
        private static void Initialize()
        {
            nativeHandles = new global::System.IntPtr[0];
        }
    }
}
