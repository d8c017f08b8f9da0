using System;
using System.Collections;
using System.Windows.Browser;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// The bill import (单据导入) through the locally installed import control, after ImportUtils:
    /// the page's script host creates the control, which reads the lines for the bill type and
    /// hands them back as the serialised ImportBillData (its own property names).
    /// </summary>
    public static class ImportBillOcx
    {
        /// <summary>The imported lines for the grid named by direction ("Up"/"Down"); null when nothing was imported.</summary>
        public static ImportBillData ImportBill(string userId, VchType vchType, string direction)
        {
            object reply;
            try
            {
                ScriptObject ax = HtmlPage.Window.CreateInstance("ActiveXObject", new object[] { "ImportAX.ImportActiveX" });
                reply = ax.Invoke("ImportBill", new object[] { userId, (int)vchType, direction });
            }
            catch (ArgumentException)
            {
                // As ImportUtils: a control that cannot be created leads to its download page.
                ObjectFactory.Create<PageAction>(typeof(DownLoadAction)).ExecuteModal();
                return null;
            }
            string json = reply == null ? null : reply.ToString();
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            IDictionary<string, object> data = (IDictionary<string, object>)new JavaScriptSerializer().DeserializeObject(json);
            ImportBillData billdata = new ImportBillData();
            billdata.Grid = data.ContainsKey("Grid") && data["Grid"] != null ? data["Grid"].ToString() : direction;
            foreach (IDictionary<string, object> line in (data.ContainsKey("DataList") ? data["DataList"] as IEnumerable : null) ?? new ArrayList())
            {
                billdata.DataList.Add(new ImportBillDetail
                {
                    Ptypeid = Convert.ToString(Value(line, "Ptypeid")),
                    Uname = Convert.ToString(Value(line, "Uname")),
                    Qty = Convert.ToDecimal(Value(line, "Qty") ?? 0),
                    SideQty = Convert.ToDecimal(Value(line, "SideQty") ?? 0),
                    Price = Convert.ToDecimal(Value(line, "Price") ?? 0),
                    PrePrice4 = Convert.ToDecimal(Value(line, "PrePrice4") ?? 0)
                });
            }
            return billdata;
        }

        private static object Value(IDictionary<string, object> line, string name)
        {
            object value;
            return line.TryGetValue(name, out value) ? value : null;
        }
    }
}
