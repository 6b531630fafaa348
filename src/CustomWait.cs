using System.Windows.Input;

namespace OBROVIA
{
    /// <summary>
    /// Busy indicator for long report and preview runs: the wait cursor over the whole program.
    /// </summary>
    public static class CustomWait
    {
        public static void Start()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public static void Stop()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
