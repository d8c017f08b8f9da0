/*
 * Loads POS table data, serializes it with BinaryFormatter, and writes it gzip-compressed to a
 * file under ~/PosData/{directoryName}. A caller gets a DataTable from GetDataSet or
 * GetDataSetAddData, whose SQL comes from GetSqlString, and passes it to InitBuffers. InitBuffers
 * stores the serialized bytes in buffer_all and hands them to Compression. InsertPosDownData adds
 * a row to PosDataUpdate, and WriteTime and ReadUpadateTime write and read one shared update-time
 * text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CarpaServer.Pos
{
    public class CompressDataService : PageService
    {
        private long remain_length;
        private MemoryStream stream;
        /// <summary>
        /// The file holds the BinaryFormatter form of the whole DataTable, gzipped, so reading it
        /// back needs a gzip decompressor and the same formatter.
        /// </summary>
        public void InitBuffers(DataTable ds, string tableName, string directoryName)
        {
            IFormatter formatter = new BinaryFormatter();
            MemoryStream mStream = new MemoryStream();
            formatter.Serialize(mStream, ds);

            // ToArray copies the written bytes out, so the memory stream can be closed right
            // after.
            buffer_all = mStream.ToArray();

            mStream.Close();

            //压缩数据并保存文件
            Compression(buffer_all, tableName, directoryName);
        }

        //压缩数据并保存文件
        public void Compression(byte[] data, string tableName, string directoryName)
        {
            // The file takes the table's name with a .rar extension, but its content is a plain
            // gzip stream.
            string path = Server.MapPath(string.Format("~/PosData/{0}/{1}.rar", directoryName, tableName));
            string pathDir = Server.MapPath(string.Format("~/PosData/{0}", directoryName));
            System.IO.Compression.GZipStream stream = null;

            //指定压缩文件路径不存在则创建
            if (!Directory.Exists(pathDir)) Directory.CreateDirectory(pathDir);
            // Any older file for the same table is deleted first, so each call replaces the file
            // and never appends to it.
            if (File.Exists(path)) File.Delete(path);
            
            FileStream outFile = File.Create(path);

            try
            {
                // leaveOpen is true, so outFile must be closed on its own. The gzip stream has to
                // be closed first, because closing it writes the last compressed bytes into
                // outFile.
                stream = new System.IO.Compression.GZipStream(outFile, System.IO.Compression.CompressionMode.Compress, true);
                stream.Write(data, 0, data.Length);
                stream.Close();

                //写入文件
                outFile.Close();
            }
            catch
            {
                // Errors are passed on to the caller. The partial file is closed and removed.
                if (stream != null)
                    stream.Close();
                outFile.Close();
                if (File.Exists(path)) File.Delete(path);
                throw;
            }
            finally
            {
                // Closing a stream that is already closed does nothing, so this second Close after
                // the try block is harmless.
                if (stream != null)
                    stream.Close();
            }
        }

        //获取待压缩Table数据
        public DataTable GetDataSet(string tableName, string connectionString)
        {
            // Uses a helper built from the given connection string, not the application default,
            // and disposes it once the table is filled.
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                DataTable ds = dbHelper.ExecuteSQL(GetSqlString(tableName));

                return ds;
            }
        }

        public DataTable GetDataSetAddData(string tableName, string connectionString)
        {
            using (DbHelper dbHelper = new DbHelper(connectionString))
            {
                // Binds @TableName before running; otherwise the query is the same one GetDataSet
                // runs.
                dbHelper.AddParameter("@TableName", tableName);
                DataTable ds = dbHelper.ExecuteSQL(GetSqlString(tableName));

                return ds;
            }
        }

        /// <summary>
        /// Four table names map to fixed queries that pick columns, join tables or filter rows, for
        /// example "Ptype" keeps only rows with sonnum=0. Any other name becomes select * of the
        /// name quoted by QuoteTableName. The lookup is case-sensitive, so "ptype" falls through to
        /// select * from [ptype].
        /// </summary>
        private string GetSqlString(string tableName)
        {
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            dic.Add("LoginUser", "SELECT a.etypeid,b.eid,b.FullName,b.UserCode,a.lim,a.password FROM LoginUser A INNER JOIN employee B ON a.etypeid=b.Typeid");
            dic.Add("PType_Units_Ext", "SELECT p.pid,e.UnitsId,u.FullName,e.Rate,e.IsDefaultUnit,e.EntryCode FROM PType_Units_Ext E INNER JOIN dbo.ptype p ON e.PtypeID=p.typeId INNER JOIN dbo.PType_Units u ON e.UnitsId=u.UnitsId ORDER BY Pid");
            dic.Add("Ptype", "SELECT pid,UserCode,FullName,name,Standard,PyCode,customitemid,customitemname,customitemfrom FROM dbo.ptype WHERE sonnum=0");
            dic.Add("xw_SelfData", "select * from xw_SelfData where Deleted=0 and ParTypeId <> 'root'");

            if (dic.ContainsKey(tableName)) return dic[tableName];
            else return string.Format("select * from {0}", QuoteTableName(tableName)); 
        }

        /// <summary>
        /// Brackets each dot-separated part and doubles any ] inside it. A part already in brackets
        /// is unwrapped and unescaped first, so it is not bracketed twice. Example: "dbo.[a]]b]"
        /// gives "[dbo]", then "[a]]b]" unwraps to "a]b" and re-escapes to "[a]]b]", for
        /// "[dbo].[a]]b]".
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                // The Length > 1 test keeps a lone "[" from counting as both brackets, so it is
                // quoted as "[[]".
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        //新增POS下载用数据
        public void InsertPosDownData(string tableNameList)
        {
            string sql = "INSERT INTO PosDataUpdate (UpdateDateTime,TableNameList) VALUES (@UpdateDateTime,@TableNameList)";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The time is stored as text to the minute, so two calls in the same minute get
                // the same stamp.
                dbHelper.AddParameter("@UpdateDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                dbHelper.AddParameter("@TableNameList", tableNameList);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        //记录更新日期时间
        public void WriteTime(string updateTime)
        {
            string path = Server.MapPath("~/PosData/updataTime.txt");
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // Writes with Encoding.Default, which ReadUpadateTime must match to get the same text
            // back.
            System.IO.File.WriteAllText(@path, updateTime, System.Text.Encoding.Default);
        }

        public string ReadUpadateTime()
        {
            string path = Server.MapPath("~/PosData/updataTime.txt");

            // File.ReadAllText throws FileNotFoundException if WriteTime has never run.
            return System.IO.File.ReadAllText(@path, System.Text.Encoding.Default);
        }

        /// <summary>
        /// Holds the serialized bytes of the last table passed to InitBuffers.
        /// </summary>
        byte[] buffer_all = null;
    }
}
