/*
 * Shows, adds and edits calendar schedule entries. ScheduleService.Initialize fills the page
 * context either with blanks for a new entry or with a stored entry loaded through ScheduleHelper.
 * Its web methods open one DbHelper per call and pass it to a new ScheduleHelper. ScheduleHelper
 * runs all its statements on that helper, adding parameters right before each one. Add and edit
 * run inside a transaction that also sends messages to the participants in writetoid, and
 * participants are read back as the message receivers whose SourceTypeID equals the schedule id.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Crm
{
    /// <summary>
    /// 展示日程页面具体参数
    /// </summary>
    [NeedLogin]
    public class ScheduleService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            // isEdit starts as true unless view is "1". For an existing entry it is overwritten
            // below to also require that the current user is the creator.
            base.Context["isEdit"] = base.PageParams.GetValue<string>("view") != "1";
            // isView requires both view "1" and the LIMIT_CRM_DATE_MANAGE permission.
            base.Context["isView"] = base.PageParams.GetValue<string>("view") == "1" && Limit.LIMIT_CRM_DATE_MANAGE;
            base.Context["isNotOA"] = base.PageParams.GetValue<string>("oa") != "1";
            base.Context["IMSwitch"] = AppUtils.GetWebConfigKeyValue("IMSwitch");
            // An empty id means a new entry. The id key must exist because ToString() is called on
            // it.
            if (string.IsNullOrEmpty(base.PageParams["id"].ToString()))
            {
                base.Context["id"] = string.Empty;
                base.Context["creator"] = UserInfo.UserName;
                // The date parameter is parsed with Convert.ToDateTime, so an unparsable date
                // throws here.
                base.Context["selectedDate"] = Convert.ToDateTime(base.PageParams["date"]);
                base.Context["writeToID"] = string.Empty;
                base.Context["writeToName"] = string.Empty;
                base.Context["title"] = string.Empty;
                // With isadd the form is visible with empty content. Otherwise it stays hidden and
                // shows the content passed in. Both branches mark the entry as an add.
                if (base.PageParams.GetValue<bool>("isadd"))
                {
                    base.Context["isVisible"] = true;
                    base.Context["isAdd"] = true;
                    base.Context["content"] = string.Empty;
                }
                else
                {
                    base.Context["isVisible"] = false;
                    base.Context["content"] = base.PageParams["content"].ToString();
                    base.Context["isAdd"] = true;
                }
            }
            else
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    ScheduleHelper obj = new ScheduleHelper(helper);
                    // int.Parse throws for a non-numeric id, and GetSchedule throws when no entry
                    // has that id.
                    int id = int.Parse(base.PageParams["id"].ToString());
                    IHashObject pds = obj.GetSchedule(id);
                    base.Context["id"] = id;
                    base.Context["writeToID"] = pds["writeToID"];
                    base.Context["writeToName"] = pds["writeToName"];
                    base.Context["selectedDate"] = pds["date"];
                    base.Context["creator"] = pds["creator"];
                    base.Context["title"] = pds["title"];
                    base.Context["content"] = pds["content"];
                    // Editing requires that the current user is the stored creator and that the
                    // page is not in view mode.
                    base.Context["isEdit"] = pds["creatorid"].ToString() == UserInfo.UserID && base.PageParams.GetValue<string>("view") != "1";
                    base.Context["isAdd"] = false;
                    base.Context["isVisible"] = false;
                }
            }
        }
              
	    [WebMethod]
        public IHashObject AddSchedule(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                ScheduleHelper obj = new ScheduleHelper(helper);
                // The helper is disposed when the using block ends, and the result object is
                // returned as ScheduleHelper built it.
                IHashObject pds = obj.AddSchedule(data);
                return pds;
            }
        }

        [WebMethod]
        public IHashObject ModifySchedule(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                ScheduleHelper obj = new ScheduleHelper(helper);
                // The stored entry is loaded first, and GetSchedule throws when the id does not
                // exist.
                IHashObject old = obj.GetSchedule(Convert.ToInt32(data["id"]));
                // Only the creator may modify the entry. Other users get result false and a fixed
                // message, and ModifySchedule is never called for them.
                if (old["creatorid"].ToString() != UserInfo.UserID)
                {
                    IHashObject denied = new HashObject();
                    denied["result"] = false;
                    denied["msg"] = "无权修改此日程";
                    return denied;
                }
                return obj.ModifySchedule(data);
            }
        }
	}

    public class ScheduleHelper
    {
        DbHelper helper = null;

        public ScheduleHelper(DbHelper helper)
        {
            this.helper = helper;
        }

        // ModifySchedule 内容修改
        public IHashObject ModifySchedule(IHashObject data)
        {
            IHashObject pds = new HashObject();
            pds["msg"] = "";
            try
            {
                helper.BeginTransaction();
                helper.AddParameter("@ID", data["id"]);
                helper.AddParameter("@Date", data["createdate"]);
                helper.AddParameter("@chvTitle", data["title"]);
                helper.AddParameter("@chvContent", data["content"]);
                // The edit procedure must return 1. Any other value throws, the catch rolls back,
                // and msg holds that exception's default message.
                int value = helper.ExecuteReturnValueProcedure("spCRM_ScheduleEdit");
                if (value != 1)
                    throw new Exception();
                
                // Participants are notified only when writetoid is non-empty. The batch
                // procedure's return value is not checked.
                if (data["writetoid"] != null && data["writetoid"].ToString().Length > 0)
                {
                    helper.AddParameter("@chvMode", "OnlyOne");
                    helper.AddParameter("@chvSenderTypeID", UserInfo.UserID);
                    helper.AddParameter("@chvReceiverTypeIDList", data["writetoid"]);
                    helper.AddParameter("@chvContent", data["content"]);
                    helper.AddParameter("@chvType", "System");
                    helper.AddParameter("@chvBeginDate", data["createdate"]);
                    helper.AddParameter("@chvSource", "Schedule");
                    helper.AddParameter("@chvSourceTypeID", Convert.ToInt32(data["id"]));
                    int msgid = helper.ExecuteReturnValueProcedure("spCRM_MsgSendBatch");
                }
                // The commit happens only after both steps. Any exception rolls back the edit and
                // the messages together and returns result false with the exception text.
                helper.CommitTransaction();
                pds["result"] = true;
            }
            catch (Exception ex)
            {
                helper.RollbackTransaction();
                pds["result"] = false;
                pds["msg"] = ex.Message;
            }
            return pds;
        }

        // GetSchedule 取到日程安排
        public IHashObject GetSchedule(int id)
        {
            helper.AddParameter("@id", id);
            // Joins the entry to the employee who created it. A missing row makes SelectFirstRow
            // return null, and that case throws.
            IHashObject line = helper.SelectFirstRow("Select a.[Date], a.[Title], a.[Content], b.fullname as creator, b.typeid as creatorID from crm_schedule a, employee b where b.typeId = a.creatortypeid and a.ID = @id");
            if (line == null)
                throw new Exception("未找到指定的日程信息");

            // 取日程的参加人员
            helper.AddParameter("@id", id);
            // Participants are the employees who received Crm_Message rows whose SourceTypeID
            // equals this schedule id.
            IHashObjectList list = helper.Select("Select E.TypeID as typeid, E.FullName as fullname from Crm_Message C,Employee E WHERE C.ReceiverTypeID=E.TypeID AND SourceTypeID = @id");
            if (list != null && list.Count > 0)
            {
                StringBuilder typeid = new StringBuilder();
                StringBuilder fullname = new StringBuilder();
                // Builds comma lists with a trailing comma. For example, rows (001,N1) and
                // (002,N2) become "001,002" and "N1,N2" after the last character is removed.
                for (int i = 0; i < list.Count; i++)
                {
                    typeid.Append(list[i]["typeid"]);
                    typeid.Append(",");
                    fullname.Append(list[i]["fullname"]);
                    fullname.Append(",");
                }
                // Removing the last character is valid here because Count > 0 guarantees at least
                // one appended comma.
                typeid.Remove(typeid.Length - 1, 1);
                fullname.Remove(fullname.Length - 1, 1);
                line["writeToID"] = typeid.ToString();
                line["writeToName"] = fullname.ToString();
            }
            else
            {
                // Without participants, both keys are still set to empty strings, so readers
                // always find them.
                line["writeToID"] = string.Empty;
                line["writeToName"] = string.Empty;
            }
            return line;
        }

        // DeleteSchedule 删除日程
        public bool DeleteSchedule(int id)
        {
            helper.AddParameter("@ID", id);
            // Success means the procedure returned a value greater than zero.
            int result = helper.ExecuteReturnValueProcedure("spCRM_ScheduleDel");

            bool pds = result > 0;
            // The user's unread message count is recomputed and stored after every delete,
            // whatever the delete returned.
            int UnReadMsgNum = MsgUitls.GetCrmMsgCount(UserInfo.UserID, helper);
            MsgUitls.SetUserNewMessageCount(UserInfo.UserID, UnReadMsgNum);
            return pds;
        }

        // GetScheduleList 取到日程列表
        public DataTable GetScheduleList(IDictionary<string, object> param)
        {
            helper.AddParameter("@chvStartDate", param["startDate"]);
            helper.AddParameter("@chvEndDate", param["endDate"]);
            helper.AddParameter("@chvETypeID", UserInfo.UserID);
            helper.AddParameter("@chvTitle", param["title"]);
            helper.AddParameter("@chvContent", param["content"]);
            // Lists the current user's entries between the two dates, filtered by title and
            // content, with Flag 1 as the home-page mode.
            helper.AddParameter("@Flag", 1);  //展示首页
            return helper.ExecuteProcedure("spCRM_ScheduleListAll");
        }

        // AddSchedule  日程的添加
        public IHashObject AddSchedule(IHashObject data)
        {
            int id = -1;
            IHashObject pds = new HashObject();
            pds["msg"] = "";
            try
            {          
                helper.BeginTransaction();
                helper.AddParameter("@chvCreatorTypeID", UserInfo.UserID);
                helper.AddParameter("@Date", data["createdate"]);
                helper.AddParameter("@chvTitle", data["title"]);
                helper.AddParameter("@chvContent", data["content"]);
                // id starts at -1 and is sent as the initial value of the output parameter.
                helper.AddOutputParameter("@chvID", id);
               
                // The last output parameter is cast to int. A value of -1 means no entry was
                // created, which throws and rolls back.
                id = (int)helper.ExecuteOutputLastParameterProcedure("spCRM_ScheduleAdd");
                if (id == -1)
                    throw new Exception();

                pds["SchedulerId"] = id;

                // Participant messages use the new entry id as their source, which is what
                // GetSchedule later reads them back by.
                if (data["writetoid"] != null && data["writetoid"].ToString().Length > 0)
                {
                    helper.AddParameter("@chvMode", "OnlyOne");
                    helper.AddParameter("@chvSenderTypeID", UserInfo.UserID);
                    helper.AddParameter("@chvReceiverTypeIDList", data["writetoid"]);
                    helper.AddParameter("@chvContent", data["content"]);
                    helper.AddParameter("@chvType", "System");
                    helper.AddParameter("@chvBeginDate", data["createdate"]);
                    helper.AddParameter("@chvSource", "Schedule");
                    helper.AddParameter("@chvSourceTypeID", id);
                    int msgid = helper.ExecuteReturnValueProcedure("spCRM_MsgSendBatch");
                }

                helper.CommitTransaction();
                pds["result"] = true;
                return pds;
            }
            catch (Exception ex)
            {
                helper.RollbackTransaction();
                // On failure SchedulerId is reset to -1, even if an id was produced before the
                // rollback.
                pds["SchedulerId"] = -1;
                pds["result"] = false;
                pds["msg"] = ex.Message;
                return pds;
            }
        }
    }
}
