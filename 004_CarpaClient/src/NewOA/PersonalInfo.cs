using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.NewOA.Proxy;
using CarpaServer.NewOA;

namespace CarpaClient.NewOA
{
    ///
    /// 个人信息基类
    /// 
    public abstract class PersonalInfo
    {
        /// 
        /// 构造函数
        /// 
        protected PersonalInfo()
        {
        }
    }
}
