/*
 * Manages export files built from BalanceFiles templates. Initialize puts a paged list of
 * BalanceFiles rows into the context; the list shows Status 0 rows when show=tmpl and Status 1
 * rows otherwise. CreateBalanceInterface reads one row whose FileContent, ZwCode and CodeLength
 * hold '¤'-separated parallel lists. For every product row from GetPtypeData it writes one line of
 * padded fields. The result is saved both as a new Status 1 BalanceFiles row and as a text file
 * under ~/AccountData. DeteBalanceInterface deletes a row by ID.
 */
using System;
using System.Data;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
	[NeedLogin]
    public class BalanceInterfaceListService : PageService
    {
		public override void Initialize()
		{
			base.Initialize();

			this.Context["BalanceInterfaceList"] = new BalanceInterfaceListDataSource(AppUtils.ConnectionString, this.PageParams);
		}


        [WebMethod]
        public void DeteBalanceInterface(string id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ID", id);
                dbHelper.ExecuteNonQuerySQL("DELETE FROM BalanceFiles WHERE ID=@ID");
            }
        }
        [WebMethod]
        public void CreateBalanceInterface(string id)
        {
            StringBuilder str = new StringBuilder();
            // The three split arrays are indexed by the same i, so ZwCode and CodeLength need at
            // least as many entries as FileContent.
            char[] str1 = new char[] { '¤' };
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                DataRow row = dbHelper.ExecuteSingleRowSQL("SELECT * FROM BalanceFiles WHERE ID=@id");
                string fileContent = row["FileContent"].ToString();
                string zwCode = row["ZwCode"].ToString();
                string codeLength = row["CodeLength"].ToString();
                // This stays -1 when Is100 is null or empty. Prices are written in hundredths only
                // when Is100 is above 0.
                int is100=-1;
                if (!string.IsNullOrEmpty(Convert.ToString(row["Is100"])))
                {
                    is100 = Convert.ToInt32(row["Is100"]);
                }
                string[] filedArr = fileContent.Split(str1);
                string[] zwcodeArr = zwCode.Split(str1);
                string[] codeLengthArr = codeLength.Split(str1);
                // The product list is loaded once. Each row becomes one output line, ended by the
                // CRLF appended after the inner loop.
                DataTable ptypedataTable = GetPtypeData();
                for (int k = 0; k < ptypedataTable.Rows.Count; k++)
                {

                    for (int i = 0; i < filedArr.Length; i++)
                    {
                        // filedName maps a template name to a column code through BalanceSelect,
                        // with one query per field per product row. If no such column exists, the
                        // template entry itself is written as literal text.
                        if (ptypedataTable.Columns.Contains(filedName(filedArr[i])))
                        {
                            if (!string.IsNullOrEmpty(filedArr[i]))
                            {
                                // These price names are formatted as amounts. For example, 12.5
                                // becomes "1250" when Is100 is above 0, and "12.50" otherwise.
                                if (filedArr[i] == "【预设售价1】" || filedArr[i] == "【预设售价2】" || filedArr[i] == "【预设售价3】" || filedArr[i] == "【预设售价4】" || filedArr[i] == "【预设售价5】" || filedArr[i] == "【预设售价6】" || filedArr[i] == "【预设售价7】" || filedArr[i] == "【预设售价8】" || filedArr[i] == "【预设售价9】" || filedArr[i] == "【预设售价10】" || filedArr[i] == "【预设进价1】" || filedArr[i] == "【预设进价2】" || filedArr[i] == "【预设进价3】" || filedArr[i] == "【预设进价4】" || filedArr[i] == "【预设进价5】" || filedArr[i] == "【零售价】" || filedArr[i] == "【最高价】" || filedArr[i] == "【最低价】")
                                {
                                    if (is100 > 0)
                                    {
                                        str.Append(GetFiledValue(Convert.ToInt32(Convert.ToDecimal(ptypedataTable.Rows[k][filedName(filedArr[i])]) * 100).ToString(), zwcodeArr[i], Convert.ToInt32(codeLengthArr[i])));
                                    }
                                    else
                                    {
                                        str.Append(GetFiledValue(Convert.ToDecimal(ptypedataTable.Rows[k][filedName(filedArr[i])]).ToString("F2"), zwcodeArr[i], Convert.ToInt32(codeLengthArr[i])));
                                    }
                                }
                                else
                                {
                                    str.Append(GetFiledValue(ptypedataTable.Rows[k][filedName(filedArr[i])].ToString(), zwcodeArr[i], Convert.ToInt32(codeLengthArr[i])));
                                }
                            }
                            else
                            {
                                // An empty entry writes padding only when a pad character is
                                // given.
                                if (!string.IsNullOrEmpty(zwcodeArr[i]))
                                    str.Append(GetFiledValue("", zwcodeArr[i], Convert.ToInt32(codeLengthArr[i])));
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(filedArr[i]))
                                str.Append(GetFiledValue(filedArr[i], zwcodeArr[i], Convert.ToInt32(codeLengthArr[i])));
                            else
                                if (!string.IsNullOrEmpty(zwcodeArr[i]))
                                    str.Append(GetFiledValue("", (zwcodeArr[i]), Convert.ToInt32(codeLengthArr[i])));
                        }
                    }
                    str.Append("\r\n");
                }
                //插入数据库
                BalanceFiles bfilels = new BalanceFiles();
                // The file name is the template name plus the current time with separator
                // characters removed. Its exact form depends on the server's date format.
                string filenames = row["TempleName"].ToString() + System.DateTime.Now.ToString().Replace(":", "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("\\", "");
                bfilels.FileName = filenames;
                // The size is the character count divided by 1024. For example, 2048 characters
                // gives "2.000 KB".
                bfilels.FileSize = (str.ToString().Length / 1024.00).ToString("F3") + " KB";
                bfilels.CreateTime = DateTime.Now;
                bfilels.EtypeID = UserInfo.UserID;
                bfilels.Status = 1;
                bfilels.FileContent = str.ToString();
                bfilels.Insert2();
                // The text file is written after the database insert, and it replaces any existing
                // file with the same name.
                CreateFile(filenames, str.ToString());
            }




        }
        public void CreateFile(string filename, string content)
        {
            string FileNamespath = Server.MapPath("~/AccountData/" + filename + ".txt");
            if (System.IO.File.Exists(FileNamespath))
            {
                System.IO.File.Delete(FileNamespath);
            }
            System.IO.File.WriteAllText(FileNamespath, content, System.Text.Encoding.Default);

        }
        /// <summary>
        /// A length of 0 returns the value unchanged. Otherwise the value is left-padded with
        /// zwcode (default "0") until it reaches the length, then cut to the length. For example,
        /// "42" with length 5 gives "00042", and "ABCDEF" with length 3 gives "ABC".
        /// </summary>
        private string GetFiledValue(string filed, string zwcode, int length)
        {
            if (length == 0)
            {
                return filed;
            }
            else
            {
                if (zwcode.Length == 0)
                {
                    zwcode = "0";
                }
                if (filed.Length < length)
                {
                    for (; filed.Length < length; filed = zwcode + filed)
                    {
                    }
                }
                if (filed.Length > length)
                {
                    filed = filed.Substring(0, length);
                }
                return filed;
            }
        }
        /// <summary>
        /// Names with no BalanceSelect row map to an empty string, which never matches a column.
        /// </summary>
        private string filedName(string filed)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", filed);
                DataRow row = dbHelper.ExecuteFirstRowSQL("SELECT * FROM BalanceSelect WHERE name=@name");
                if (row == null) return "";
                return row["code"].ToString();
            }
        }
        /// <summary>
        /// Copies the user's rows from F_GetManPTypeAll that have deleted=0 and sonnum=0 into a
        /// temporary table, numbering them from 1 in an id column. It then returns them and drops
        /// the table.
        /// </summary>
        private DataTable GetPtypeData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@UserID", UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteSQL("SELECT IDENTITY(INT,1,1) AS id, * INTO #temp FROM dbo.F_GetManPTypeAll(@UserID) a WHERE a.deleted=0 AND a.sonnum=0 SELECT * FROM #temp " + " DROP TABLE #temp " + " ");
                return dt;
            }
        }
		[Serializable]
		public class BalanceInterfaceListDataSource : XWDbPagerDataSource
		{


            public BalanceInterfaceListDataSource(string strConn, IHashObject paramss)
				: base(strConn)
			{
                queryParams = paramss;
			}
			
			protected override DataTable DoQuery(DbHelper dbHelper)
			{
                string where="";
                // Any show value other than "tmpl", including none, lists Status 1 rows, the kind
                // CreateBalanceInterface inserts. Employee names are looked up for EtypeID and
                // TempleEtypeID, and the newest ID comes first.
                if (queryParams.GetValue("show", "") == "tmpl") where = " WHERE Status=0 "; else where = " WHERE Status=1 ";
				DataTable dataTable = dbHelper.ExecuteSQL("SELECT *, (SELECT Top 1 FullName FROM employee WHERE typeId=EtypeID) AS UserName,(SELECT Top 1 FullName FROM employee WHERE typeId=TempleEtypeID) AS templeuser FROM BalanceFiles " + where + " ORDER BY ID DESC");
				return dataTable;
			}
			
		}
    }
}
