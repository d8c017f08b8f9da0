/*
 * Handles the follow-up visit form attached to a source bill of type 165, or 171 when flag is "1".
 * Initialize loads the visit joined to that bill, or prepares a new one with a generated code.
 * Save inserts or updates through stored procedures. SaveData, DelFile and GetFile manage
 * attachment rows in visitfj. An attachment uploaded before its visit exists is stored with
 * billnumberid 0 under the current user's id. When the visit is first inserted, Save re-keys those
 * pending rows to the new visit.
 */
namespace CarpaServer.Repair
{
	using System;
	using System.Data;
	using System.IO;
	
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.Web.Validation.Validators;
	
	[NeedLogin]
	public class VisitService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			
			string jbbillnumberid = PageParams.GetValue<string>("billnumberid", string.Empty);
			string fullname = PageParams.GetValue<string>("fullname", string.Empty);
			string flag = PageParams.GetValue<string>("flag", string.Empty); // 0:由接件进入	1:由报修进入
			string BCode = string.Empty;
			IHashObject obj;
			string UserName=string.Empty;
			// A current user whose employee name resolves to the all-handlers label is shown as
			// the super-user name instead.
			UserName=AppUtils.GetBaseFullName("employee",UserInfo.UserID);
			if (UserName=="全部经手人") 
			{
				UserName="超级用户";
			}
			string billtype = "165";
			if (flag == "1")
				billtype = "171";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// 单据控制参数：单据编号(自动/手工)
				var gridConfig = CarpaServer.Vch.BillControlUtils.GetGridConfig();
				this.Context["NoBillCode"] = CarpaServer.Vch.BillControlUtils.GetGridConfigBool(gridConfig, "NoBillCode", "1", false); // 自动编号
				
				// The procedure returns the new code through the @BCode output parameter. The code
				// is built from today's year, month and day plus the "HF" flag, and GetBillCode
				// repeats this for a chosen date.
				dbHelper.AddOutputParameter("@BCode", BCode);
				dbHelper.AddParameter("@Year", Convert.ToString(DateTime.Now.Year));
				dbHelper.AddParameter("@Month", Convert.ToString(DateTime.Now.Month));
				dbHelper.AddParameter("@Day", Convert.ToString(DateTime.Now.Day));
				dbHelper.AddParameter("@BillFlag", "HF");	//生成回访单据号
				dbHelper.ExecuteNonQueryProcedure("Gp_GetVisitBillCode");
				BCode = dbHelper.OutputParameters["@BCode"] as string;
				dbHelper.AddParameter("jbbillnumberid", jbbillnumberid);
				// The visit tables are left-joined, so a bill without a visit still returns one
				// row with an empty billcode. filesize is preformatted as "(N字节)" for display, and
				// filesize1 keeps the raw byte count. A bill of another type or id returns no row.
				obj = dbHelper.SelectFirstRow(@"select b.billdate as inbilldate,b.billcode as inbillcode,b.btypeid,bt.fullname as bfullname,b.billcode as inbillcode,
                    b.billdate as inbilldate,b.linkman,b.linktel,b.linkaddr,v.billdate,isnull(v.billcode,'') as billcode,isnull(v.manyidu,'') as manyidu,isnull(v.fullname,'') as fullname,
                    isnull(v.jianyi,'') as jianyi,isnull(e.fullname,'') as etypeid,isnull(v.billnumberid,0) as billnumberid,isnull(j.filename1,'') as filename,'('+Convert(varchar(10),isnull(filesize,0))+'字节)' as filesize,isnull(filesize,0) as filesize1
                    from billindex b 
                    inner join btype bt on b.dealbtypeid=bt.typeid
                    left join visit v on b.billnumberid=v.jbbillnumberid
                    left join employee e on v.etypeid=e.typeid
                    left join visitfj j on v.billnumberid=j.billnumberid
                    where b.billtype =" + billtype + " and b.billnumberid=@jbbillnumberid");
			}
			
			if (obj == null)
				obj = new HashObject();
			// An empty billcode means no visit exists yet, so the generated code, today's date and
			// the current user's name are filled in. For an existing visit, its stored fullname
			// replaces the one passed in the page parameters.
			if (string.IsNullOrEmpty(Convert.ToString(obj["billcode"])))
			{
				obj["billcode"] = BCode;
				obj["billdate"] = DateTime.Now.Date;
				obj["etypeid"] = UserName;
			}
			else
			{
				fullname = obj["fullname"].ToString();
			}

			obj["bTypeLx"] = AppUtils.GetBtypeAll("1");
			
			obj["fullname"] = fullname;
			obj["jbbillnumberid"] = jbbillnumberid;
			obj["radioname"] = 1;	//处理结果
			Context["obj"] = obj;
			// The control bound to visible is shown only when the visit has no attachment bytes,
			// that is when filesize1 is 0.
			Context["visible"] = Convert.ToInt32(obj["filesize1"]) == 0 ? true : false;
			// Only flag "0" gives the 接件 title; any other value, including empty, gives 报修.
			Context["title"] = (flag=="0" ? "接件" : "报修");
		}

		[WebMethod, NeedSyncProxy]
		public string GetBillCode(DateTime billdate)
		{
			string BCode = "";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddOutputParameter("@BCode", BCode);
				dbHelper.AddParameter("@Year", Convert.ToString(billdate.Year));
				dbHelper.AddParameter("@Month", Convert.ToString(billdate.Month));
				dbHelper.AddParameter("@Day", Convert.ToString(billdate.Day));
				dbHelper.AddParameter("@BillFlag", "HF");	//生成回访单据号
				dbHelper.ExecuteNonQueryProcedure("Gp_GetVisitBillCode");
				BCode = dbHelper.OutputParameters["@BCode"] as string;
			}
			return BCode;
		}

		[WebMethod]
		public bool Save(HashObject data)
		{
			int result = -1;
			using (DbHelper DbHelper = AppUtils.CreateDbHelper())
			{

				// A billnumberid of 0 marks a visit that has not been saved yet, so it is
				// inserted; any other id is updated in place.
				if (Convert.ToInt32(data["billnumberid"]) == 0)
				{
					result = DbHelper.ExecuteReturnValueProcedure("GP_insertVisit",
                    data["billdate"],
                    data["billcode"],
					UserInfo.UserID,
                    data["jbbillnumberid"],
					data["btypeid"],
                    data["fullname"],
                    data["linkman"],
                    data["linktel"],
                    data["linkaddr"],
                    data["manyidu"],
                    data["jianyi"],
                    data["inbilldate"],
                    data["inbillcode"]);
					// The insert procedure's return value is used as the new visit's billnumberid.
					// The current user's pending attachment rows (billnumberid 0) are moved onto
					// that id.
					if (result >= 0)
					{ //更新附件中的编号
						DbHelper.AddParameter("etypeid", UserInfo.UserID);
						DbHelper.ExecuteNonQuerySQL("update visitfj set billnumberid=" + result + " where billnumberid=0 and etypeid=@etypeid");
					}
				}
				else
				{
					result = DbHelper.ExecuteReturnValueProcedure("GP_UpdateVisit",
					data["billnumberid"],
                    data["billdate"],
                    data["billcode"],
					UserInfo.UserID,
                    data["jbbillnumberid"],
					data["btypeid"],
                    data["fullname"],
                    data["linkman"],
                    data["linktel"],
                    data["linkaddr"],
                    data["manyidu"],
                    data["jianyi"],
                    data["inbilldate"],
                    data["inbillcode"]);
				}
				// A result of 0 or more is success. A result of -1 reports a duplicate bill code.
				// Any other negative gives the generic failure text, which is passed to CheckError
				// before returning false.
				string msg_save = "回访保存失败";
				if (result >= 0)
					return true;
				if (result == -1)
				{
					msg_save = "单据编号重复,请修改后再保存";
				}
				AppUtils.CheckError(true, msg_save);
				return false;
			}
		}

		[WebMethod]
		public HashObject SaveData(FileInfo fileInfo)
		{
			HashObject r = new HashObject();
			int result = -1;
			r["re"] = 0;
			r["billnumberid"] = "0";
			r["msg"] = "附件上传成功！";
			System.Web.HttpPostedFile f = fileInfo.fileImg;
			int fileLen = (int)f.ContentLength;
			if (fileLen == 0)
			{
				throw new Exception("上传的文件不存在或没有内容");
			}

			// The limit is 1,048,576 bytes, and a file of exactly that size is accepted.
			if (fileLen > 1024 * 1024) // 1M字节
			{
				throw new Exception("上传文件大小不能超过1M字节！");
			}

			string fileType = Path.GetExtension(f.FileName).ToUpper();
			string fileName = f.FileName;

			// Strips a client-side path, so "C:\docs\a.jpg" becomes "a.jpg". A name ending in a
			// backslash, or with no backslash, is kept whole. The full uploaded name goes into
			// filename and the stripped one into filename1.
			int pos = 0;
			pos = fileName.LastIndexOf("\\");

			if (pos > 0 && pos + 1 < fileName.Length)
			{
				fileName = fileName.Substring(pos + 1);
			}

			using (DbHelper DbHelper = AppUtils.CreateDbHelper())
			{
				int iFileLength = 0;
				byte[] fileData;
				using (System.IO.Stream fileInputStream = f.InputStream)
				{
					iFileLength = (int)fileInputStream.Length;
					fileData = new byte[iFileLength];
					fileInputStream.Read(fileData, 0, iFileLength);
				}
				DbHelper.AddParameter("userid", UserInfo.UserID);
				// Any earlier pending attachment of this user is removed first, so each user holds
				// at most one pending file.
				DbHelper.ExecuteNonQuerySQL(@"delete from visitfj where billnumberid=0 and etypeid=@userid");
				if (fileInfo.billnumberid == 0)
				{
					DbHelper.AddParameter("billnumberid", fileInfo.billnumberid);
					DbHelper.AddParameter("filename", f.FileName);
					DbHelper.AddParameter("filesize", iFileLength);
					DbHelper.AddParameter("filetype", fileType);
					DbHelper.AddParameter("binarydata", fileData);
					DbHelper.AddParameter("etypeid", UserInfo.UserID);
					DbHelper.AddParameter("filename1", fileName);
					result = DbHelper.ExecuteNonQuerySQL(@"insert into visitfj values( @billnumberid,@filename,@filesize,@filetype,@binarydata,@etypeid,@filename1)");
				}
				else
				{
					// For a saved visit, its existing attachment is deleted before the insert, so
					// each visit keeps a single file.
					result = DbHelper.ExecuteNonQuerySQL("delete  from  visitfj  where billnumberid=" + fileInfo.billnumberid);
					DbHelper.AddParameter("billnumberid", fileInfo.billnumberid);
					DbHelper.AddParameter("filename", f.FileName);
					DbHelper.AddParameter("filesize", iFileLength);
					DbHelper.AddParameter("filetype", fileType);
					DbHelper.AddParameter("binarydata", fileData);
					DbHelper.AddParameter("etypeid", UserInfo.UserID);
					DbHelper.AddParameter("filename1", fileName);
					result = DbHelper.ExecuteNonQuerySQL(@"insert into visitfj values( @billnumberid,@filename,@filesize,@filetype,@binarydata,@etypeid,@filename1)");
				}
			}
			// result is the row count of the insert, so anything below 1 reports failure. The
			// count itself is returned in re.
			if (result < 1)
			{
				r["msg"] = "附件上传失败！";
			}
			r["re"] = result;
			r["billnumberid"] = fileInfo.billnumberid;
			r["filesize"] = string.Format("({0}字节)", fileLen);
			r["filename"] = string.Format("{0}", f.FileName);
			return r;
		}

		[WebMethod]
		public HashObject DelFile(HashObject obj)
		{
			HashObject r = new HashObject();
			r["re"] = 0;
			r["msg"] = "附件删除成功！";

			int result = 0;
			using (DbHelper DbHelper = AppUtils.CreateDbHelper())
			{

				// An empty id is treated as "0", which means the current user's pending
				// attachment.
				if (obj["billnumberid"].ToString() == "")
				{
					obj["billnumberid"] = "0";
				}
				if (obj["billnumberid"].ToString() == "0")
				{
					DbHelper.AddParameter("etypeid", UserInfo.UserID);
					result = DbHelper.ExecuteNonQuerySQL(@"delete from visitfj where billnumberid=0 and etypeid =@etypeid");
				}
				else
				{
					DbHelper.AddParameter("billnumberid", obj["billnumberid"].ToString());
					result = DbHelper.ExecuteNonQuerySQL(@"delete from visitfj where billnumberid=@billnumberid");
				}
				// No rows deleted means there was nothing to remove, reported as re -1.
				if (result == 0)
				{
					r["re"] = -1;
					r["msg"] = "无附件信息！";
				}

			}
			return r;
		}

		[WebMethod]
		public IHashObject GetFile(string nothing)
		{
			IHashObject obj;
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("etypeid", UserInfo.UserID);
				obj = dbHelper.SelectFirstRow("select filename1,filesize from visitfj where billnumberid=0 and etypeid=@etypeid");
				if (obj == null)
				{
					AppUtils.CheckError(true, "无相关附件！");
				}
			}
			return obj;
		}
	}

	/// <summary>
	/// Carries one upload. billnumberid 0 marks a file for a visit not yet saved, and fileImg must
	/// be non-empty.
	/// </summary>
	public class FileInfo
	{
		public int billnumberid;
		public string action;
		[NotEmpty]
		public System.Web.HttpPostedFile fileImg;
	}
}
