/*
 * Default home form whose Service property returns the base form service cast to
 * IndexPageServiceProxy, the proxy type named in its WebServiceProxyType attribute.
 */
using System.Windows;
using System.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient;
using CarpaClient.Controls;

namespace CarpaClient
{
    /// <summary>
    /// 默认首页
    /// </summary>
    [Carpa.Net.WebServiceProxyType(typeof(IndexPageServiceProxy))]
    public partial class MyDefault : Galbenia.Windows.Controls.Form
    {
        public MyDefault()
        {
            InitializeComponent();
        }

        public new IndexPageServiceProxy Service { get { return (IndexPageServiceProxy)base.Service; } }
    }
}
