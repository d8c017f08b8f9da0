/*
 * Static helpers for loading configuration: they turn XML text into a typed object, a modification
 * time into an integer version tag, a URL into a stream passed to a callback, and a type name into
 * a Type. Download takes one of two paths, depending on a client setting. Both paths show and log
 * failures instead of throwing to the caller.
 */
using System;
using System.Net;
using System.Reflection;
using Galbenia.Serialization.Xml;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Framework.Common
{
    internal static class ConfigUtils
    {
        /// <exception cref="Exception">XML解析有误</exception>
        internal static T LoadConfig<T>(string filename, string xml)
        {
            XmlSerializer serializer = new XmlSerializer();
            serializer.Filename = filename;

            T t = serializer.Deserialize<T>(xml);
            return t;
        }

        private static readonly long minModifiedTimeTicks = new DateTime(2008, 5, 12).Ticks;
        /// <summary>
        /// Returns whole seconds since a fixed base time. For example, a time one day after the
        /// base gives 86400, and a time before the base gives a negative tag.
        /// </summary>
        internal static int GetVersionTag(DateTime modifiedTime)
        {
            return (int)((modifiedTime.Ticks - minModifiedTimeTicks) / TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Returns at once, because onCompleted and onSuccess run later from the WebClient
        /// completion event. The setting is read on every call.
        /// </summary>
        internal static void Download(string kind, string url, object state, DownloadCompletedEventHandler onCompleted, Action onSuccess)
        {
            if (ClientSettings.NoTipsForDownload)
            {
                DoDownloadWithoutTips(kind, url, state, onCompleted, onSuccess);
            }
            else
            {
                DoDownload(kind, url, state, onCompleted, onSuccess);
            }
        }

        private static void DoDownload(string kind, string url, object state, DownloadCompletedEventHandler onCompleted, Action onSuccess)
        {
            UIUtils.CheckInitRootVisual();
            // The progress display is created before the request starts, so the progress handler
            // always has something to update.
            IWaitingProgressor progressor = UIUtils.ShowWaitingProgressor("正在下载" + kind);

            WebClient wc = new WebClient();
            wc.DownloadProgressChanged += delegate(object sender2, DownloadProgressChangedEventArgs e2)
            {
                progressor.Maximum = e2.TotalBytesToReceive;
                progressor.Value = e2.BytesReceived;
            };
            wc.OpenReadCompleted += delegate(object sender, OpenReadCompletedEventArgs e)
            {
                try
                {
                    // The inner catch adds kind to the front of the message so the user sees which
                    // download failed. The outer catch then handles that wrapped error.
                    try
                    {
                        progressor.UpdateStatus("正在加载" + kind);

                        if (e.Cancelled) throw new Exception("被用户取消");
                        if (e.Error != null) throw e.Error;

                        onCompleted(e.Result, state);
                        // On success the progress display is hidden here. On any failure the outer
                        // catch hides it instead.
                        progressor.Hide();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(kind + "加载失败，" + ex.Message, ex);
                    }
                }
                catch (Exception ex)
                {
                    progressor.Hide();

                    UIUtils.ShowException(ex.Message);
                    UIUtils.LogException(ex);
                    // Returning here skips onSuccess, so onSuccess runs only when onCompleted
                    // finished without throwing.
                    return;
                }
                if (onSuccess != null) onSuccess();
            };
            wc.OpenReadAsync(new Uri(url, UriKind.Absolute));
        }

        /// <summary>
        /// Same flow as DoDownload but without the progress display.
        /// </summary>
        private static void DoDownloadWithoutTips(string kind, string url, object state, DownloadCompletedEventHandler onCompleted, Action onSuccess)
        {
            WebClient wc = new WebClient();
            wc.OpenReadCompleted += delegate(object sender, OpenReadCompletedEventArgs e)
            {
                try
                {
                    try
                    {
                        if (e.Cancelled) throw new Exception("被用户取消");
                        if (e.Error != null) throw e.Error;

                        onCompleted(e.Result, state);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(kind + "加载失败，" + ex.Message, ex);
                    }
                }
                catch (Exception ex)
                {
                    UIUtils.ShowException(ex.Message);
                    UIUtils.LogException(ex);
                    return;
                }
                if (onSuccess != null) onSuccess();
            };
            wc.OpenReadAsync(new Uri(url, UriKind.Absolute));
        }

        internal static Type GetType(Assembly assembly, string typeFullName)
        {
            // Because throwOnError is false, a missing type comes back as null and is reported
            // below with the assembly and type names.
            Type t = assembly.GetType(typeFullName, false);
            if (t == null) throw new InvalidOperationException(string.Format("“{0}”中没有定义类“{1}”", assembly.FullName, typeFullName));
            return t;
        }
    }
}
