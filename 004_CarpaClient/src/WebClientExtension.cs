/*
 * Adds a blocking OpenRead to WebClient by starting OpenReadAsync and waiting on an AutoResetEvent
 * that the completed handler signals.
 */
namespace CarpaClient
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;

    public static class WebClientExtension
    {
        public static Stream OpenRead(this WebClient webClient, Uri address)
        {
            Stream stream = null;
            AutoResetEvent autoResetEvent = new AutoResetEvent(false);
            // Refused on the UI thread, because the wait below would block it.
            if (Deployment.Current.Dispatcher.CheckAccess())
            {
                throw new Exception("不能在UI线程启动同步加载");
            }
            webClient.OpenReadCompleted += delegate(object sender, OpenReadCompletedEventArgs args)
            {
                // An error or a null result leaves stream null, so the caller gets null instead of
                // an exception.
                if ((args.Error == null) && (args.Result != null))
                {
                    stream = args.Result;
                }
                autoResetEvent.Set();
            };
            webClient.OpenReadAsync(address);
            autoResetEvent.WaitOne();
            return stream;
        }
    }
}
