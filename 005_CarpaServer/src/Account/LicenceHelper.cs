using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 导出的接口文件（LicenceExport 写入，LicenceDownloader 下载）：表 Licence，见 sql/tables.sql
    /// </summary>
    public class LicenceHelper
    {
        private DbHelper dbHelper;

        public LicenceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 编号为 id 的文件：filename、contenttype、binarydata 等；无此文件时为 null
        /// </summary>
        public IHashObject GetLincence(int id)
        {
            dbHelper.AddParameter("@id", id);
            // Licence: sql/tables.sql, with the fields LicenceExport stores
            return dbHelper.SelectFirstRow("SELECT * FROM Licence WHERE ID = @id");
        }

        /// <summary>
        /// 存一个文件：fileName、createDate、etypeID、contentType、fileSize、binaryData、memo
        /// </summary>
        public int InsertLicence(IHashObject fileInfo)
        {
            foreach (string field in new string[] { "fileName", "createDate", "etypeID", "contentType", "fileSize", "binaryData", "memo" })
                dbHelper.AddParameter("@" + field, fileInfo[field]);
            // Licence: sql/tables.sql, with the fields LicenceExport stores
            return dbHelper.ExecuteNonQuerySQL("INSERT INTO Licence (FileName, CreateDate, ETypeID, ContentType, FileSize, BinaryData, Memo) "
                + "VALUES (@fileName, @createDate, @etypeID, @contentType, @fileSize, @binaryData, @memo)");
        }
    }
}
