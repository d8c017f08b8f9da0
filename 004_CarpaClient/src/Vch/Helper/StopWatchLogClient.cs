/*
 * Keeps one shared timing form for bill operations. It holds a total timestamp, a lap timestamp
 * and a dictionary of named long lap values, along with a bill type, bill code and key. The
 * constructor is private and the single instance is created when the type is initialized, so
 * callers reach it only through GetSingleton. The Service property casts the base form's service
 * to the proxy type named by the WebServiceProxyType attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;

using CarpaServer.Vch.NewVch.Utils.Proxy;
using CarpaServer.Vch.NewVch.Utils;
using Carpa.Collections;


namespace CarpaClient.Vch.Helper
{
    [WebServiceProxyType(typeof(StopWatchLogServiceProxy))]
    public class StopWatchLogClient : Form
    {
        public StopWatchLogServiceProxy Service
        {
            // This is a direct cast, so a base service of another type throws InvalidCastException
            // instead of giving null.
            get { return (StopWatchLogServiceProxy)base.Service; }
        }

        public bool IsUsing = false;

        //完整操作计时器
        private DateTime watchForTotal;
        //增量操作计时器
        private DateTime watchForLap;
        //增量操作计时列表
        private Dictionary<string, long> lapList;

        private int BillTypeID;
        private string BillCode;
        private string key;

        public DateTime Time;

        private StopWatchLogClient()
        {
            // The lap dictionary is created here, so it is never null on the single instance.
            lapList = new Dictionary<string, long>();
        }

        public void Start()
        {
        }

        /// <summary>
        /// 停止并保存
        /// </summary>
        public void StopAndSave(int billTypeID, string billCode)
        {
        }

        /// <summary>
        /// 开始增量计时
        /// </summary>
        public void StartLap()
        {
        }


        /// <summary>
        /// 写入增量时间
        /// </summary>
        public void StopLap(string functionName)
        {
        }


        /// <summary>
        /// 获取当前单例
        /// </summary>
        public static StopWatchLogClient GetSingleton()
        {
            return instance;
        }
        /// <summary>
        /// As a static readonly initializer it runs once per application domain, and the runtime
        /// makes that creation thread-safe.
        /// </summary>
        private static readonly StopWatchLogClient instance = new StopWatchLogClient();
    }

}
