using System.Collections.Generic;

namespace Microsoft.Shell
{
    /// <summary>
    /// An application that takes the command line of a second start instead of running twice.
    /// </summary>
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}

namespace OBROVIA
{
    /// <summary>
    /// Window message numbers passed to NativeMethods.MessageHandler.
    /// </summary>
    public enum WM
    {
    }
}
