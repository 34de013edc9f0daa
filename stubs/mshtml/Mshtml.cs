// Stand-in for the MSHTML interop assembly (namespace mshtml: the document object model of a page
// shown in an Internet Explorer window). src/frmRecDetect.cs (AsyncDetectWeb,
// GetInternetChildren) reads a page's url, title, location.hostname/pathname, body and frames,
// and each frame's window.document. No browser runs here: a page is an HTMLDocument built from a
// URL and a title, with its frames in the Frames list.
using System;
using System.Collections.Generic;

namespace mshtml
{
    public interface IHTMLDocument2 { }

    public interface IHTMLFramesCollection2
    {
        int length { get; }
        object item(ref object pvarIndex);
    }

    public class HTMLLocation
    {
        public string hostname { get; set; }
        public string pathname { get; set; }
    }

    public class HTMLDocument : IHTMLDocument2
    {
        public HTMLDocument(string sUrl, string sTitle)
        {
            url = sUrl;
            title = sTitle;
            location = new HTMLLocation { hostname = "", pathname = "" };
            Uri uri;
            if (Uri.TryCreate(sUrl, UriKind.Absolute, out uri))
            {
                location.hostname = uri.Host;
                location.pathname = uri.AbsolutePath;
            }
            body = new object();
            frames = new FramesCollection(Frames);
        }

        public string url { get; set; }
        public string title { get; set; }
        public HTMLLocation location { get; private set; }
        // The page's body element; null while a page has none.
        public object body { get; set; }
        public IHTMLFramesCollection2 frames { get; private set; }

        // The windows of the page's frames, in order.
        public readonly List<HTMLWindow2> Frames = new List<HTMLWindow2>();

        private class FramesCollection : IHTMLFramesCollection2
        {
            private readonly List<HTMLWindow2> m_Frames;

            public FramesCollection(List<HTMLWindow2> frames)
            {
                m_Frames = frames;
            }

            public int length
            {
                get { return m_Frames.Count; }
            }

            public object item(ref object pvarIndex)
            {
                return m_Frames[Convert.ToInt32(pvarIndex)];
            }
        }
    }

    public class HTMLWindow2
    {
        public HTMLWindow2(IHTMLDocument2 doc)
        {
            document = doc;
        }

        public IHTMLDocument2 document { get; private set; }
    }
}
