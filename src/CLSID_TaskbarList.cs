using System.Runtime.InteropServices;

namespace UCClientUI
{
    /// <summary>
    /// The shell's TaskbarList COM class; created to get its ITaskbarList3 interface.
    /// </summary>
    [ComImport]
    [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class CLSID_TaskbarList
    {
    }
}
