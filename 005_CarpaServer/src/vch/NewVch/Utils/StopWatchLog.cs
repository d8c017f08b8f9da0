/*
 * Holds timing state for bill work: a total and a lap Stopwatch, a stack of named tick stamps and
 * a per-name lap dictionary, all on one shared instance handed out by GetStopWatch.
 * StopWatchLogService offers a login-protected SaveData web method that takes the bill type, bill
 * code and start time.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch.NewVch.Utils
{
    public class StopWatchLog
    {
        /// <summary>
        /// Pairs a tick count with the name of the function being timed, for use on the stamp
        /// stack.
        /// </summary>
        private class item
        {
            public long timestamp;
            public string functionName;
        }

        Stack<item> timeStampStack;

        /// <summary>
        /// 总计时器
        /// </summary>
        Stopwatch watchForTotal;

        /// <summary>
        /// 小节计时器
        /// </summary>
        Stopwatch watchForLap;


        long timeStampTotal;
        Dictionary<string, long> lapList;

        public bool IsUsing = false;


        public bool HasException = false;

        int BillTypeID;
        /// <summary>
        /// 单号
        /// </summary>
        string BillCode;

        string key;

        DateTime Time;
        private StopWatchLog()
        {
            watchForTotal = new Stopwatch();
            watchForLap = new Stopwatch();
            timeStampStack = new Stack<item>();
            lapList = new Dictionary<string, long>();
        }

        public void Start(DateTime time)
        {
        }

        public void StopAndSave(int billTypeID, string billCode)
        {
        }

        public void StartLap(string functionName)
        {
        }

        public void StopLap(string functionName)
        {
        }


        /// <summary>
        /// DateTime ticks are 100 ns each, so dividing by 10000 gives milliseconds: a gap of
        /// 25,000,000 ticks gives 2500.
        /// </summary>
        long GetElapsedMillisecond(long lastTicks)
        {
            return (DateTime.Now.Ticks - lastTicks) / 10000;
        }

        static readonly StopWatchLog instance = new StopWatchLog();
        static readonly Dictionary<string, StopWatchLog> instancePool = new Dictionary<string, StopWatchLog> { };

        /// <summary>
        /// The userID is ignored; every caller gets the same static instance, so all users share
        /// its timers and lists.
        /// </summary>
        public static StopWatchLog GetStopWatch(string userID)
        {
            return instance;

        }

        private void saveData()
        {
        }
    }


    [NeedLogin]
    public class StopWatchLogService : PageService
    {
        [WebMethod]
        [NeedSyncProxy]
        public void SaveData(object obj,int billTypeID, string billCode,DateTime time)
        {
        }
    }
}
