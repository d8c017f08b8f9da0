/*
 * Callback that receives the downloaded stream together with the caller's state object.
 */
using System.IO;

namespace Galbenia.Windows.Framework.Common
{
    internal delegate void DownloadCompletedEventHandler(Stream stream, object state);
}
