// Written after the client's print helpers (ReportDevice's template print, the barcode print's data text) for ExpressInfoPrintAction's courier print (Print2/Design2): the waybill data as text, printed or designed with the courier's template.
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public partial class AppUtils
    {
        /// <summary>
        /// 快递单套打数据：各行运单资料的 JSON 文本(TransPrint 读取)
        /// </summary>
        public static string CreateWlPrintData(IList rows)
        {
            return JavaScriptSerializer.CreateInstance().Serialize(rows);
        }

        /// <summary>
        /// 快递单套打：CreateWlPrintData 的各行按快递公司 wlName 的模板交给页面的打印控件，
        /// print 为 1 时打印，为 0 时打开模板设计
        /// </summary>
        public static void TransPrint(string data, string wlName, int print)
        {
            IList rows = JavaScriptSerializer.CreateInstance().Deserialize<IList>(data);
            List<string> names = new List<string>();
            foreach (IHashObject row in rows)
            {
                foreach (string key in row.Keys)
                {
                    if (!names.Contains(key)) names.Add(key);
                }
            }
            List<string> values = new List<string>();
            foreach (IHashObject row in rows)
            {
                foreach (string name in names)
                {
                    values.Add(Convert.ToString(row.GetValue<object>(name, null)));
                }
            }
            ReportDevice device = new ReportDevice();
            device.AddTable(0, names.ToArray(), values.ToArray());
            device.PosPrint(wlName, print == 0, 1);
        }
    }
}
