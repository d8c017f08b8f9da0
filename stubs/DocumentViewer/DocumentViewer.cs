// Stand-in for the server half of DocumentViewer.Web (see ../../README.md, Stand-ins): it turns an
// Office document into an XPS file through Microsoft Office, a host program that no machine here
// has. This stand-in converts nothing: asking for the XPS file fails, as when Office is missing,
// and 005's DocShowService reports that the preview failed.
using System;

namespace DocumentViewer.Web
{
    public class DocumentViewer
    {
        private readonly string fileName;

        public DocumentViewer(byte[] stream, string fileName, string xpsFileName)
        {
            this.fileName = fileName;
        }

        public string GetXpsFileName()
        {
            throw new NotSupportedException("No Office is present to convert " + fileName + " to XPS.");
        }
    }
}
