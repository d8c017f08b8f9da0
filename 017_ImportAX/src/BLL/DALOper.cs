using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ImportAX.Model;

namespace ImportAX.BLL {
    /// <summary>
    /// 读取导入配置文件(XmlConfig 的 XML 形式)，并保留最后读取的配置
    /// </summary>
    public class DALOper {
        private XmlConfig xmlConfig = null;

        public XmlConfig GetXmlConfig(string xmlPath) {
            using(FileStream fs = File.OpenRead(xmlPath)) {
                xmlConfig = (XmlConfig)new XmlSerializer(typeof(XmlConfig)).Deserialize(fs);
            }
            return xmlConfig;
        }

        public List<Table> GetXmlTabel(string xmlPath) {
            return GetXmlConfig(xmlPath).Tables;
        }

        /// <summary>
        /// 最后读取的配置中名为 tableName 的表的列，没有该表时为 null
        /// </summary>
        public List<ColumnData> GetXmlColumns(string tableName) {
            foreach(Table table in xmlConfig.Tables) {
                if(table.Name == tableName)
                    return table.ColumnsData;
            }
            return null;
        }
    }
}
