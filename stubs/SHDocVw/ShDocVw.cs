// Stand-in for the Shell document-view interop assembly (namespace SHDocVw): the list of the
// desktop's open browser windows (ShellWindows) and a window's Busy flag and Document, as
// src/frmRecDetect.cs (AsyncDetectWeb) enumerates them. No browser runs here, so the list is empty
// until a test adds a window to ShellWindows.Open.
using System.Collections;
using System.Collections.Generic;

namespace SHDocVw
{
    public class InternetExplorer
    {
        // True while the window is still loading its page.
        public bool Busy { get; set; }
        // The page shown: an mshtml.HTMLDocument, or another kind of document.
        public object Document { get; set; }
    }

    public class ShellWindows : IEnumerable
    {
        // The desktop's open browser windows.
        public static readonly List<InternetExplorer> Open = new List<InternetExplorer>();

        public IEnumerator GetEnumerator()
        {
            lock (Open)
                return new List<InternetExplorer>(Open).GetEnumerator();
        }
    }
}
