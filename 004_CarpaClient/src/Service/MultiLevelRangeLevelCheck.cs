/*
 * Form subclass used as one shared static instance, reached through getInstance. Its only job is
 * to forward a level-range check to the settings service proxy bound by the WebServiceProxyType
 * attribute and return the boolean answer.
 */
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    [WebServiceProxyType(typeof(MultiLevelRangeSettingsServiceProxy))]
    public class MultiLevelRangeLevelCheck : Form
    {
        public static MultiLevelRangeLevelCheck getInstance()
        {
            return self;
        }
        static readonly MultiLevelRangeLevelCheck self = new MultiLevelRangeLevelCheck();
        public bool SubMultiLevelRangeCheck(string typeid,string etypeID,int type,int subType)
        {
             return Service.subMultiLevelRangeCheck(typeid,etypeID,type,subType);
        }
        /// <summary>
        /// Hides the base Service with a typed cast so calls reach the proxy's own methods.
        /// </summary>
        public new MultiLevelRangeSettingsServiceProxy Service
        {
            get { return (MultiLevelRangeSettingsServiceProxy)base.Service; }
        }
    }
        

}
