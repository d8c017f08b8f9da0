/*
 * Downloads the plugin packages (XAP files) the server lists, loads their assemblies into the
 * client, registers them with PageManager and AssemblyCache, and builds class entries used for
 * menu mapping. LoadPlugAssemblyList is the entry point. It first asks the server whether plugins
 * are enabled, then fetches the package list asynchronously. On a pool thread it then loads each
 * package in turn: each load finishes on the UI dispatcher and signals an AutoResetEvent before
 * the next one starts. Once all packages are loaded, the assemblies are registered, the menu map
 * is built on the dispatcher and the caller's callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.CreateMenu;
using System.Windows.Resources;
using System.IO;
using System.Reflection;
using System.Threading;
using CarpaClient.Plug;
using System.Xml;

namespace CarpaClient
{
    public class PlugCommon
    {
        /// <summary>
        /// Created per instance in the constructor; every server call below goes through it.
        /// </summary>
        CarpaServer.Proxy.PlugCommonServiceProxy Service = null;
        /// <summary>
        /// 默认不需要进行加载
        /// </summary>
        static bool HasLoadAssembly = false;

        public PlugCommon()
        {
            Service = new CarpaServer.Proxy.PlugCommonServiceProxy();
        }

        /// <summary>
        /// Static, so the latest enableplug answer is shared by all instances; LoadPlugAssemblyList
        /// reads it straight after refreshing it.
        /// </summary>
        private static bool EnablePlugFlag = false;
        /// <summary>
        /// 是否支持二开
        /// </summary>
        /// <returns></returns>
        public bool enableplug()
        {
            EnablePlugFlag = Service.enableplug();
            return EnablePlugFlag;
        }

        /// <summary>
        /// 加载second开发应用包
        /// </summary>
        /// <returns></returns>
        public void LoadPlugAssemblyList(Galbenia.Windows.Controls.Form form, Action onComplete)
        {
            if (!HasLoadAssembly)
            {
                enableplug();
            }

            // The flag must be refreshed before this check, otherwise a stale or default false
            // would skip loading.
            if (HasLoadAssembly || !EnablePlugFlag) return;

            Service.GetDownLoadAssemblyList((e) =>
            {
                // A null or empty list ends here silently: no waiting dialog and onComplete is
                // never called.
                if (e == null || e.Count == 0) return;
                // Runs on a pool thread because DownLoadAssemblylist blocks in WaitOne while the
                // loading itself runs on the dispatcher; blocking the UI thread here would stop
                // those callbacks from ever running.
                ThreadPool.QueueUserWorkItem(a =>
                {
                    try
                    {
                        Deployment.Current.Dispatcher.BeginInvoke(() =>
                        {
                            PlugUIHelper.ShowWaiting(form, "正在下载应用...", true, "下载提示", true);
                        });
                        this.DownLoadAssemblylist(e);
                        // The client's own assembly is registered alongside the plugin assemblies.
                        PageManager.RegisterPathMap("CarpaClient", this.GetType().Assembly);
                        AssemblyCache.PlugAssemblys.ForEach(ass =>
                        {
                            AssemblyCache.RegisterAssembly(ass);
                        });
                        Deployment.Current.Dispatcher.BeginInvoke(() =>
                        {
                            // Without a callback the menu map is not built either.
                            if (onComplete != null)
                            {
                                this.CreatemMenuMap();
                                onComplete();
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        Deployment.Current.Dispatcher.BeginInvoke(() => { MessageBox.Show(ex.Message); });
                    }
                    finally
                    {
                        // Queued in finally, so the waiting dialog is hidden after success and
                        // after an error message alike.
                        Deployment.Current.Dispatcher.BeginInvoke(() =>
                        {
                            PlugUIHelper.HideWaiting();
                        });
                    }
                });
            });
        }

        /// <summary>
        /// Loads packages strictly one at a time. Each WaitOne returns only when LoadPlugXap's
        /// dispatcher callback sets the event. An exception thrown while opening a download
        /// propagates to the caller's catch.
        /// </summary>
        private void DownLoadAssemblylist(IList Assemblylist)
        {
            AutoResetEvent are = new AutoResetEvent(false);
            foreach (IHashObject item in Assemblylist)
            {
                string xapname = item.GetValue<string>("xapname", "");
                // The suffix check ignores case, so "Sales.XAP" is loaded and "Sales.dll" is
                // skipped.
                if (!xapname.ToLower().EndsWith(".xap")) continue;
                LoadPlugXap(xapname, are);
                are.WaitOne();
            }
        }

        private void CreatemMenuMap()
        {
            IList infolist = Service.GetPageInfoList();
            foreach (IHashObject item in infolist)
            {
                string temp = item.GetValue<string>("webmenuname", "");
                if (string.IsNullOrEmpty(temp)) continue;
                // Fields are separated by '|'. For "m|Sales|Sales.Page|x|1|Sales.xap": assembly
                // "Sales", class "Sales.Page", args "x", mdi 1, xap "Sales.xap". Field 0 is not
                // read, and an empty mdi field becomes 0.
                string[] fieldarr = temp.Split('|');
                ClassInfo ci = new ClassInfo
                {
                    ArgList = fieldarr.Length < 4 ? "" : fieldarr[3],
                    Assemblyname = fieldarr[1],
                    loadedassembly = AssemblyCache.GetLoadedAssembly(fieldarr[1]),
                    mdi = fieldarr[4] == "" ? 0 : Convert.ToInt32(fieldarr[4]),
                    NameSpaceandclassname = fieldarr[2],
                    Clientxapname = fieldarr[5]
                };
                AssemblyCache.PlugClassInfo.Add(ci);
            }
        }


        public void LoadPlugXap(string clientxapname, AutoResetEvent a)
        {
            WebClient client = new WebClient();
            // The tick count in the query string makes each request URL unique, so a cached copy
            // of the package is not reused.
            Stream stream = client.OpenRead(new Uri(string.Format("{0}?t={1}",clientxapname,DateTime.Now.Ticks), UriKind.Relative));
            if (stream == null) throw new Exception("二开应用包文件丢失，请修复二开应用！");
            StreamResourceInfo xapstreamresourceinfo = new StreamResourceInfo(stream, null);
            // Manifest parsing and assembly loading run on the dispatcher. The finally block
            // always releases the waiting loop, even when loading fails.
            Deployment.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    List<AssemblyPart> assemblypart = GetDeploymentParts(xapstreamresourceinfo);
                    //加载所有的Assembly到AssemblyCache.PlugAssemblys中
                    this.CreateXAPResource(assemblypart, xapstreamresourceinfo);
                }
                finally
                {
                    a.Set();
                }
            }));
        }

        /// <summary>
        /// Reads AppManifest.xaml inside the package and collects the Source of each sibling
        /// AssemblyPart element. If there is no manifest, an empty list is returned.
        /// </summary>
        static List<AssemblyPart> GetDeploymentParts(StreamResourceInfo resultStream)
        {
            StreamResourceInfo streamInfo = Application.GetResourceStream(resultStream, new Uri("AppManifest.xaml", UriKind.RelativeOrAbsolute));
            List<AssemblyPart> parts = new List<AssemblyPart>();
            if (streamInfo != null)
            {
                Stream appManifestStream = streamInfo.Stream;
                using (XmlReader appManifest = XmlReader.Create(appManifestStream))
                {
                    if (appManifest.ReadToFollowing("AssemblyPart"))
                    {
                        do
                        {
                            string source = appManifest.GetAttribute("Source");
                            if (source != null)
                            {
                                parts.Add(new AssemblyPart() { Source = source });
                            }
                        } while (appManifest.ReadToNextSibling("AssemblyPart"));
                    }
                }
            }
            return parts;
        }

        void CreateXAPResource(List<AssemblyPart> assemblypart, StreamResourceInfo xapstreamresourceinfo)
        {
            // A single AssemblyPart is reused only as a loader for every assembly stream.
            AssemblyPart assemblypartreader = new AssemblyPart();

            foreach (AssemblyPart ap in assemblypart)
            {
                StreamResourceInfo dllsream = Application.GetResourceStream(xapstreamresourceinfo, new Uri(ap.Source, UriKind.Relative));
                Assembly assembly = assemblypartreader.Load(dllsream.Stream);
                // Takes the simple name before the first comma, e.g. "Sales, Version=...,
                // Culture=neutral" gives "Sales".
                string name = assembly.FullName.Split(',')[0];
                PageManager.RegisterPathMap(name, assembly);
                // The Contains check stops the same assembly object from being added twice.
                if (!AssemblyCache.PlugAssemblys.Contains(assembly)) AssemblyCache.PlugAssemblys.Add(assembly);
            }
        }
    }
}
