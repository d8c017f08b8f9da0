using System;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 账面接口文件：BalanceFiles 表中生成的一个文件（文件名、大小、生成时间、生成人、状态与内容），
    /// 由账面接口列表生成（BalanceInterfaceListService.CreateBalanceInterface），供下载（DownBalanceInterface）
    /// </summary>
    public class BalanceFiles
    {
        public string FileName { get; set; }
        public string FileSize { get; set; }
        public DateTime CreateTime { get; set; }
        public string EtypeID { get; set; }
        public int Status { get; set; }
        public string FileContent { get; set; }

        /// <summary>
        /// 把这个文件写入 BalanceFiles 表
        /// </summary>
        public void Insert2()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@FileName", FileName);
                dbHelper.AddParameter("@FileSize", FileSize);
                dbHelper.AddParameter("@CreateTime", CreateTime);
                dbHelper.AddParameter("@EtypeID", EtypeID);
                dbHelper.AddParameter("@Status", Status);
                dbHelper.AddParameter("@FileContent", FileContent);
                dbHelper.ExecuteNonQuerySQL("INSERT INTO BalanceFiles (FileName, FileSize, CreateTime, EtypeID, Status, FileContent) VALUES (@FileName, @FileSize, @CreateTime, @EtypeID, @Status, @FileContent)");
            }
        }

        /// <summary>
        /// BalanceFiles 表中编号为 id 的文件；没有时为 null
        /// </summary>
        public IHashObject GetBalanceFiles(int id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                return dbHelper.SelectFirstRow("SELECT * FROM BalanceFiles WHERE ID=@id");
            }
        }
    }
}
