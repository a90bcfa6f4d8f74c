/*
 * Declares three parameterless void delegate types, and a static constructor that calls Initialize
 * before the class is first used.
 */
namespace ObreLia
{
    public
    partial
    class DelegateHelper
    {
        private static global::System.IntPtr[] nativeHandles;

        public
        delegate
        void
        RefreshUIDelegate();

        public
        delegate
        void
        UpdateMessageToLblStatus();

        public
        delegate
        void
        UpdateMessageToPbStatus();

        /// <summary>
        /// Runs once per application domain, before DelegateHelper's first use.
        /// </summary>
        static
        DelegateHelper() => Initialize();
    }
}
