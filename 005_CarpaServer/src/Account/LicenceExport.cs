/*
 * Exports voucher rows into a copy of a template file, either a dBase table filled through the Jet
 * OLE DB provider or a comma-separated text file. The export data, interface type, output type,
 * field mapping and template must all be set before Export is called. Export copies the template
 * to a temporary file, adjusts byte 29 of its header, and writes the data. It then reads the file
 * back into memory, deletes it, and stores the bytes with file metadata through LicenceHelper.
 * SetFields fills parallel source and destination arrays. In a source entry, a blank value gives
 * an empty column and a value containing "##" is written as a literal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 凭证导出
    /// </summary>
    public class LicenceExport
    {
        private string sperator ; //导出文件各个字段通过的分隔符
        private string memo;//备注
        private string templateFileName; //模板文件名
        private string[] sourceFieldArray; //源表 dbf 表结构 如 KJH,HLLX
        private string[] destFieldArray; //目的表 凭证数据表的列名 如 BillId,Currency
        /// <summary>
        /// This path is relative and is resolved through Server.MapPath, so Export needs a current
        /// HttpContext.
        /// </summary>
        private readonly string path = @"..\AccountData";
        private string outputFileType = string.Empty;
        private string interfaceType = string.Empty;
        private DataTable exportDataList;
        /// <summary>
        /// Generated on first read of TempFileName and then reused, so every path built from it
        /// during one Export refers to the same file.
        /// </summary>
        private string tempFileName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LicenceExport()
        {
            sperator = ",";
        }

        /// <summary>
        /// 组成输出文件的数据项的分隔符
        /// </summary>
        public string Sperator
        {
            get { return sperator; }
            set { sperator = value; }
        }

        /// <summary>
        /// 输出文件类型
        /// </summary>
        public string OutputFileType
        {
            get { return outputFileType; }
            set { outputFileType = value; }
        }

        /// <summary>
        /// 输出数据接口类型
        /// </summary>
        public string InterfaceType
        {
            get { return interfaceType; }
            set { interfaceType = value; }
        }

        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        /// <summary>
        /// 输出文件的类型文本
        /// </summary>
        public string InterfaceTypeString
        {
            get
            {
                // "0" maps to GJP and "1" maps to JD. Any other value, including empty, maps to
                // YY.
                if (interfaceType == "0")
                    return "GJP";
                else if (interfaceType == "1")
                    return "JD";
                else
                    return "YY";
            }
        }

        /// <summary>
        /// 设置源表列和目的表列 必须在导出前调用此函数
        /// </summary>
        /// <param name="sourceFields">源表字段列表 用逗号分隔</param>
        /// <param name="destFields">目的表字段列表 用逗号分隔</param>
        public void SetFields(string sourceFields, string destFields)
        {
            // Both lists are split on commas and must have the same number of entries. For
            // example, "KJH, ,HLLX" pairs with "BillId,,Currency", where the blank middle entry is
            // allowed because both sides are blank.
            sourceFieldArray = sourceFields.Split(',');
            destFieldArray = destFields.Split(',');

            if (sourceFieldArray.Length != destFieldArray.Length)
                throw new Exception("定义的源表列与目的表列不匹配");

            int endIndex = sourceFieldArray.Length;
            for (int i = 0; i < endIndex; i++)
            {
                sourceFieldArray[i] = sourceFieldArray[i].Trim();
                destFieldArray[i] = destFieldArray[i].Trim();

                // A blank destination is rejected only when its source entry is non-blank. A blank
                // source with a non-blank destination passes.
                if (sourceFieldArray[i] != string.Empty && destFieldArray[i] == string.Empty)
                    throw new Exception(string.Format("源表列：{0} 对应的目的表列名称为空", sourceFieldArray[i]));
            }
        }

        /// <summary>
        /// 模板文件名
        /// </summary>
        public string TemplateFileName
        {
            get { return templateFileName; }
            set { templateFileName = value; }
        }

        /// <summary>
        /// 需要导出的数据
        /// </summary>
        public DataTable ExportDataList
        {
            get { return exportDataList; }
            set { exportDataList = value; }
        }

        /// <summary>
        /// 临时文件名
        /// </summary>
        public string TempFileName
        {
            get 
            {
                // Produces "tf" followed by a six-digit number from 100000 to 999998, since the
                // upper bound of Next is exclusive, for example "tf482913".
                if (string.IsNullOrEmpty(tempFileName))
                {
                    Random random = new Random();
                    int id = random.Next(100000, 999999);
                    tempFileName = "tf" + id.ToString();
                }
                return tempFileName; 
            }
        }
        /// <summary>
        /// Returns a nine-digit number that WriteDataToDBF uses as the starting suffix for its
        /// parameter names.
        /// </summary>
        public int GetRandom()
        {
            Random random = new Random();
            return random.Next(100000000, 999999999);
        }
        /// <summary>
        /// 修改DBF文件头部关于语言ID(LanguageDriverID)的字节 对应的字节含义如下：
        ///                                           23 (DSK, Danish OEM) 
        ///                                           104 (RUS, Russian OEM) 
        ///                                           204 (RUS, Russian Windows) 
        ///                                            77 (MAC, Macintosh) 
        ///                                           78 (MAC, Macintosh Hebrew) 
        ///                                           79 (MAC, Macintosh Arabic) 
        ///                                           80 (MAC, Macintosh Modified) 
        ///                                          152 (ARA, Arabic OEM 708) 
        ///                                          106 (ARA, 720) 
        ///                                          179 (ARA, Arabic Windows) 
        /// </summary>
        /// <param name="filename"></param>
        private void ModifyDbfLanguageDriverID(string filename,bool flag)
        {
            // dbf 版本见文件第1个字节
            // 第30个字节（索引是29）为语言ID
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite))
            {
                // The first 32 header bytes are read, byte 29 is set to 0x4D when flag is true and
                // to 0 otherwise, and the whole block is written back at offset 0. Export sets the
                // byte before writing and clears it after a DBF export.
                byte[] buffer = new byte[32];
                fileStream.Read(buffer, 0, buffer.Length);
                byte tempCh = buffer[29];
                buffer[29] = (byte)(flag ? 0x4D : 0);
                fileStream.Position = 0;
                fileStream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// 将导出的数据写到DBF文件中
        /// </summary>
        /// <param name="dbfFullName"></param>
        public void WriteDataToDBF(string dbfFullName)
        {
            // The table name is the file name cut at the first dot, so "tf482913.dbf" becomes
            // "tf482913". The Jet dBase provider opens the file's directory and treats that name
            // as the table.
            string tableName = Path.GetFileName(dbfFullName);
            int index = tableName.IndexOf('.');
            if (index != -1)
                tableName = tableName.Substring(0, index);

            string sql;
            StringBuilder sb = new StringBuilder();
            List<string> columunTypeList = new List<string>();

            string connectionString=string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBase IV;",Path.GetDirectoryName(dbfFullName));;
            DbHelper dbHelper = new DbHelper(connectionString);
            try
            {
                // The template table is queried only for its column names and types. Columns are
                // taken in the same order as sourceFieldArray, and only where the source entry is
                // non-blank.
                DataTable dt = dbHelper.ExecuteSQL("select * from " + tableName);

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (sourceFieldArray[i].Length > 0)
                    {
                        columunTypeList.Add(dt.Columns[i].DataType.ToString());
                        sb.Append(dt.Columns[i].ColumnName);
                        sb.Append(",");
                    }
                }

                // This removes the trailing comma from the column list.
                sql=sb.Remove(sb.Length - 1, 1).ToString();

                for (int i = 0; i < exportDataList.Rows.Count; i++)
                {
                    string basesql = "insert into {0} ({1}) values ({2})";
                    // Each row gets a fresh random start, and the number rises by one for every
                    // field, blank ones included. For example, 123456789 yields F123456789,
                    // F123456790 and so on.
                    int randompara = GetRandom();
                    StringBuilder sb1 = new StringBuilder();                   

                    string tempssss = string.Empty;
                    string parastr;
                    for (int j = 0; j < sourceFieldArray.Length; j++)
                    {
                        parastr = string.Format("F{0}", randompara++);
                        if (sourceFieldArray[j].Length > 0)
                        {
                            // A "##" entry is a constant. The marker is stripped and the value is
                            // converted by column type: text as is, numbers formatted to four
                            // places, dates parsed, and booleans true only for ".T.".
                            if (sourceFieldArray[j].IndexOf("##") != -1)
                            {
                                if (columunTypeList[j] == "System.String")
                                {
                                    tempssss = sourceFieldArray[j].Replace("##", string.Empty);
                                    dbHelper.AddParameter(parastr, tempssss);
                                }
                                else if (columunTypeList[j] == "System.Double" || columunTypeList[j] == "System.Int16"
                                    || columunTypeList[j] == "System.Int32" || columunTypeList[j] == "System.Int64" || columunTypeList[j] == "System.Decimal")
                                {
                                    dbHelper.AddParameter(parastr, AppUtils.FormatNumberZeroQty(Convert.ToDouble(sourceFieldArray[j].Replace("##", string.Empty)), 4));
                                }
                                else if (columunTypeList[j] == "System.DateTime")
                                {
                                    dbHelper.AddParameter(parastr, Convert.ToDateTime(sourceFieldArray[j].Replace("##", string.Empty)));
                                }
                                else if (columunTypeList[j] == "System.Boolean")
                                {
                                    tempssss = sourceFieldArray[j].Replace("##", string.Empty);
                                    dbHelper.AddParameter(parastr, tempssss == ".T.");
                                }
                                else
                                {
                                    dbHelper.AddParameter(parastr, exportDataList.Rows[i][sourceFieldArray[j].ToLower()]);
                                }
                            }
                            else
                            {
                                // Row values are looked up by the lower-cased source name. Numbers
                                // are passed as double, and booleans are true when the text equals
                                // "true" in any case.
                                if (columunTypeList[j] == "System.String")
                                {
                                    tempssss = exportDataList.Rows[i][sourceFieldArray[j].ToLower()].ToString();
                                    dbHelper.AddParameter(parastr, tempssss);
                                }
                                else if (columunTypeList[j] == "System.Double" || columunTypeList[j] == "System.Int16"
                                    || columunTypeList[j] == "System.Int32" || columunTypeList[j] == "System.Int64" || columunTypeList[j] == "System.Decimal")
                                {
                                    dbHelper.AddParameter(parastr, Convert.ToDouble(exportDataList.Rows[i][sourceFieldArray[j].ToLower()]));
                                }
                                else if (columunTypeList[j] == "System.DateTime")
                                {
                                    dbHelper.AddParameter(parastr, exportDataList.Rows[i][sourceFieldArray[j].ToLower()]);
                                }
                                else if (columunTypeList[j] == "System.Boolean")
                                {
                                    tempssss = exportDataList.Rows[i][sourceFieldArray[j].ToLower()].ToString().ToLower();
                                    dbHelper.AddParameter(parastr, tempssss =="true");
                                }
                                else
                                {
                                    dbHelper.AddParameter(parastr, exportDataList.Rows[i][sourceFieldArray[j].ToLower()]);
                                }
                            }

                            sb1.Append(parastr);
                            sb1.Append(",");
                        }
                    }

                    string valuesStr=sb1.Remove(sb1.Length - 1, 1).ToString();
                    basesql = string.Format(basesql, tableName, sql, valuesStr);
                    // One insert is executed per export row. The values travel only as parameters,
                    // and only the table and column names go into the SQL text.
                    dbHelper.ExecuteNonQuerySQL(basesql);

                }
            }
            finally
            {
                // The helper is disposed in finally so the Jet connection is released even when an
                // insert throws.
                if (dbHelper != null) dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 将导出的数据写到Text文件中
        /// </summary>
        /// <param name="txtFullName"></param>
        public void WriteDataToText(string txtFullName)
        {
            // FileMode.Open requires the file to exist already, so Export copies the template
            // before calling this.
            FileStream fs = new FileStream(txtFullName, FileMode.Open, FileAccess.Write);

            StreamWriter sw = new StreamWriter(fs, Encoding.Default);

            // The header line is written before any data row.
            sw.WriteLine("填制凭证,V800");
            int exportRowCount = exportDataList.Rows.Count;
            try
            {
                int endIndex = sourceFieldArray.Length;
                for (int i = 0; i < exportRowCount; i++)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int j = 0; j < endIndex; j++)
                    {
                        // Worked example: the sources "##A", "" and "Code" with a Code value of X1
                        // give the line "A,,X1". Values that are not text, null, bool or date go
                        // through FormatNumberZeroQty with four places.
                        if (sourceFieldArray[j] == string.Empty)
                        {
                            sb.Append(",");
                        }
                        else if (sourceFieldArray[j].IndexOf("##") != -1)
                        {
                            sb.Append(sourceFieldArray[j].Replace("##", ""));
                            sb.Append(","); 
                        }
                        else
                        {
                            if (exportDataList.Rows[i][sourceFieldArray[j]] is DateTime)
                                sb.Append(((DateTime)exportDataList.Rows[i][sourceFieldArray[j]]).ToShortDateString());
                            else if (exportDataList.Rows[i][sourceFieldArray[j]] is string || exportDataList.Rows[i][sourceFieldArray[j]] is DBNull || exportDataList.Rows[i][sourceFieldArray[j]] is bool)
                                sb.Append(exportDataList.Rows[i][sourceFieldArray[j]]);
                            else
                            {
                                sb.Append(AppUtils.FormatNumberZeroQty(exportDataList.Rows[i][sourceFieldArray[j]], 4));
                            }
                            sb.Append(",");
                        }
                    }
                    // This drops the comma appended after the last field.
                    sb.Remove(sb.Length - 1, 1);
                    string rowText = sb.ToString();

                    sw.WriteLine(rowText);
                }
            }
            finally
            {
                // The writer is flushed and both streams are closed even if a row fails.
                sw.Flush();
                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// 导出
        /// *必须依次先设置下面的属性后，才能执行导出功能
        ///     OutputFileType      输出数据文件格式
        ///     InterfaceType       输出数据接口格式
        ///     SetFields           设置源字段与目的字段的对应关系
        ///     TemplateFileName    模板文件名
        ///     ExportDataList      要输出的数据
        /// </summary>
        public int Export()
        {
            // Checks run in this order, so a missing data table is reported before a missing
            // interface or output type.
            if (exportDataList == null)
                throw new Exception("没有可以导出的数据");

            if (string.IsNullOrEmpty(interfaceType))
                throw new Exception("请先确定属性：数据接口类型");

            if (string.IsNullOrEmpty(outputFileType))
                throw new Exception("请先确定属性：导出数据的文件类型");

            // 源模板文件名全路径
            string templateFullName = System.Web.HttpContext.Current.Server.MapPath(Path.Combine(path, TemplateFileName));

            // The temporary file takes the template's extension, so a "gjp.dbf" template gives a
            // name such as "tf482913.dbf" in the same folder.
            string tempFullName = System.Web.HttpContext.Current.Server.MapPath(Path.Combine(path, Path.ChangeExtension(TempFileName, Path.GetExtension(templateFullName))));

            // 生成临时文件
            try
            {
                // File.Copy does not overwrite an existing file, so a clash with an existing temp
                // name fails. Any error in copying or in the header change is reported as a
                // template copy failure, and the original exception is discarded.
                File.Copy(templateFullName, tempFullName);
                ModifyDbfLanguageDriverID(tempFullName, true);
            }
            catch
            {
                throw new Exception("模板文件复制失败");
            }

            // An OutputFileType of "1" writes text. Every other value writes DBF and then resets
            // the header byte.
            if (outputFileType == "1")
            {
                WriteDataToText(tempFullName);
            }
            else
            {
                WriteDataToDBF(tempFullName);
                ModifyDbfLanguageDriverID(tempFullName, false);
            }

            // 读取临时文件的内容
            FileStream fileStream = null;
            BinaryReader reader = null;
            byte[] fileBinary = null;
            try
            {
                // The whole temporary file is loaded into memory, because it is deleted right
                // after and only the bytes are stored.
                fileStream = new FileStream(tempFullName, FileMode.Open, FileAccess.Read);
                reader = new BinaryReader(fileStream);
                int fileLength = (int)fileStream.Length;
                fileBinary = new byte[fileLength];
                reader.Read(fileBinary,0,fileLength);
            }
            catch 
            {
                throw new Exception("未找到临时文件，请尝试重新导出");
            }
            finally
            {
                reader.Close();
                fileStream.Close();
            }
            // 删除临时文件
            try 
            {
                // A failed delete is ignored, so the export still completes and leaves the file
                // behind.
                File.Delete(tempFullName);
            }
            catch{}

            try
            {
                IHashObject fileInfo = new HashObject();
                // The name is the interface text, an underscore and the current time's default
                // string, with "dbf" only when OutputFileType is "0" and "txt" otherwise.
                fileInfo["fileName"] = string.Format("{0}_{1}.{2}", InterfaceTypeString, DateTime.Now, OutputFileType == "0" ? "dbf" : "txt");
                fileInfo["createDate"] = DateTime.Now;
                fileInfo["etypeID"] = UserInfo.UserID;
                fileInfo["contentType"] = "application/save";
                fileInfo["fileSize"] = fileBinary.Length;
                fileInfo["binaryData"] = fileBinary;
                fileInfo["memo"] = memo;

                // Storage failures are rethrown as a generic write error. On success the method
                // returns 0, since every other outcome throws.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    LicenceHelper helper = new LicenceHelper(dbHelper);
                    helper.InsertLicence(fileInfo);
                }
            }
            catch
            {
                throw new Exception("文件写入失败");
            }
            return 0;
        }

    }
}
