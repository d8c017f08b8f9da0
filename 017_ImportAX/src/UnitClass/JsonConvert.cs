using System.Collections.Generic;
using System.Data;

namespace ImportAX.UnitClass {
    public class JsonConvert {
        /// <summary>
        /// 表转为 JSON 数组，每行一个对象，键为 columnsName 中对应列的目标名；
        /// 结果放在表单请求体中发送，所以和 config 一样转义 + 与 &amp;
        /// </summary>
        public static string ToJson(DataTable table, List<string> columnsName) {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            foreach(DataRow row in table.Rows) {
                Dictionary<string, string> item = new Dictionary<string, string>();
                for(int i = 0; i < columnsName.Count; i++)
                    item[columnsName[i]] = row[i].ToString();
                rows.Add(item);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(rows).Replace("+", "%2B").Replace("&", "%26");
        }
    }
}
