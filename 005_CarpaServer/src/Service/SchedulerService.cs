/*
 * Creates, reads and replaces shared calendar entries stored in the Scheduler table. Each entry
 * has an owner row and one copy row per invitee; a copy's ParId holds the owner row's identity,
 * and every invitee also gets an 'Invite' row in OA_Message. Initialize loads an existing entry
 * through getData when SchedulerId is given and otherwise echoes the page parameters back. doOk
 * and doUpdate each run inside a single transaction and return the strings "repeat", "success" or
 * "failed" for the client to act on. Invitee ids move between client and server as one
 * semicolon-separated string.
 */
using System;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    public class SchedulerService: PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty or null SchedulerId means a new entry, so the page parameters are echoed
            // back with empty EtypeId and ParId. Otherwise getData is called once for each Context
            // key, and every call opens its own connection and transaction.
            if (PageParams.GetValue<string>("SchedulerId") == "" || PageParams.GetValue<string>("SchedulerId")==null)
            {
                Context["dataSource"] =PageParams;
                Context["EtypeId"] = "";
                Context["ParId"] = "";
            }
            else
            {
                Context["dataSource"] = getData(PageParams);
                Context["EtypeId"] = getData(PageParams).GetValue<string>("EtypeId");
                Context["ParId"] = getData(PageParams).GetValue<string>("ParId");
            }
            
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
        /// O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [WebMethod]
        public string doOk(IHashObject obj)
        {
            string AssistantEtypeId = AppUtils.UserInfo.UserID;
            string scheduletime = obj.GetValue<DateTime>("scheduletime").ToString("yyyy-MM-dd");
            string title = obj.GetValue<string>("title");
            string content = obj.GetValue<string>("content");
            string toEtypeId = obj.GetValue<string>("toEtypeId");
            // The split drops empty pieces, so "5;8;" yields ["5","8"] and an empty string yields
            // no ids.
            string[] str = toEtypeId.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Reads every title already scheduled on the same date so the new title can be
            // compared against them before anything is written.
            string sqlCount = "SELECT title FROM Scheduler WHERE scheduletime='{0}'";
            // In the owner row, EtypeId and ToEtypeId are both the current user; the trailing
            // select @@identity returns the new row's id, which later becomes the ParId of each
            // invitee row.
            string sqlIns = @"INSERT INTO Scheduler (EtypeId,scheduletime,title,content,ToEtypeId) values('{0}','{1}','{2}','{3}','{4}'); select @@identity";
            String currentYear = obj.GetValue<DateTime>("scheduletime").Year.ToString();
            String currentMonth = obj.GetValue<DateTime>("scheduletime").Month.ToString();
            String currentDay = obj.GetValue<DateTime>("scheduletime").Day.ToString();
            // The message text joins the user name with the year, month and day taken as unpadded
            // numbers, so March 5 contributes 3 and 5 rather than 03 and 05.
            string messageTitle = AppUtils.UserInfo.UserName + "创建了一个" + currentYear + "年" + currentMonth + "月" + currentDay + "日的日程";
            sqlCount = string.Format(sqlCount, scheduletime);
            sqlIns = string.Format(sqlIns, AssistantEtypeId, scheduletime, SqlText(title), SqlText(content), AssistantEtypeId);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // This select runs before BeginTransaction, so the duplicate check is outside the
                // transaction that performs the inserts.
                IHashObjectList dt = dbHelper.Select(sqlCount);
                try
                {
                    dbHelper.BeginTransaction();
                    foreach (IHashObject row in dt)
                    {
                        // The title comparison is an exact, case-sensitive string equality; a
                        // match returns "repeat" before any insert runs.
                        if (row.GetValue<string>("title") == title)
                        {
                            return "repeat";
                        }

                    }

                    string ParId = null;
                    ParId = dbHelper.ExecuteScalerSQL(sqlIns).ToString();
                    // Invitees are written only when an identity came back, toEtypeId is non-empty
                    // and toEtypeId is not exactly the current user id. For the input "5;8", the
                    // code adds two copy rows and two messages, and every one of them carries the
                    // same ParId.
                    if (!string.IsNullOrEmpty(ParId) && !string.IsNullOrEmpty(toEtypeId) && !toEtypeId.Equals(AppUtils.UserInfo.UserID))
                    {
                        foreach (string id in str)
                        {
                            string sqlInsert = @"INSERT INTO Scheduler (EtypeId,scheduletime,title,content,ToEtypeId,ParId) values('{0}','{1}','{2}','{3}','{4}','{5}')";
                            // Each message row has a fixed catalog code, an 'Invite' message type,
                            // and zeroed attachment, read, docking and sort fields. The current
                            // user is the sender, and the invitee id fills both the receiver and
                            // creator columns.
                            string sqlMe = @"INSERT INTO OA_Message (CatalogID,title,Content,CreateDate,ETypeID_SenderTypeID,ETypeID_ReceiverTypeID,ETypeID_CreatorTypeID,AttachmentID,IsRead,Type,Docking,SortOrder,MessageType) VALUES('001003002','{0}','{1}','{2}','{3}','{4}','{5}',0,0,'Message',0,0,'Invite')";
                            sqlMe = string.Format(sqlMe, SqlText(title), SqlText(messageTitle), DateTime.Now, AssistantEtypeId, SqlText(id), SqlText(id));
                            sqlInsert = string.Format(sqlInsert, AssistantEtypeId, scheduletime, SqlText(title), SqlText(content), SqlText(id), ParId);
                            dbHelper.ExecuteNonQuerySQL(sqlInsert);
                            dbHelper.ExecuteNonQuerySQL(sqlMe);
                        }
                        dbHelper.CommitTransaction();
                        return "success";
                    }
                    else if (!string.IsNullOrEmpty(ParId) && string.IsNullOrEmpty(toEtypeId))
                    {
                        dbHelper.CommitTransaction();
                        return "success";
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                        return "failed";
                    }
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    return "failed";
                }
            }
        }

        /// <summary>
        /// Loads one entry for display. It returns the owner fields together with SchedulerId,
        /// ParId, the invitee ids and names as semicolon-joined strings, and a weekday label. It
        /// returns null if any step throws.
        /// </summary>
        public IHashObject getData(IHashObject obj)
        {

            // SchedulerId is read as an int and placed unquoted in sqlSe, while sqlPlayer places
            // it inside quotes.
            int search = obj.GetValue<int>("SchedulerId");
            string sqlSe = @"SELECT s.EtypeId, e.FullName as createEtype,s.scheduletime,s.Title as title,s.Content as content FROM Scheduler s INNER JOIN Employee e ON e.TypeId=s.EtypeId WHERE SchedulerId={0}";
            string sqlPlayer = @"SELECT ParId FROM Scheduler WHERE SchedulerId='{0}'";
            string sqlRe = @"SELECT s.toEtypeId,e.fullname  FROM Scheduler s INNER JOIN Employee e ON s.toEtypeId=e.TypeId WHERE s.ParId='{0}'";
            IHashObject dt = new HashObject();
            IHashObjectList dt1,dt2;
            string fullnames = "";
            string typeIds = "";
            string ParId = "";
            string week = "";
            sqlSe = string.Format(sqlSe, search);
            sqlPlayer = string.Format(sqlPlayer, search);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // Keys are read below with mixed case, such as EtypeId and toEtypeId, so this
                    // setting is changed before the selects run.
                    dbHelper.FieldNameToLower = false;
                    ParId = dbHelper.ExecuteScalerSQL(sqlPlayer).ToString();
                    // An empty ParId means the requested row is itself an owner, so its invitees
                    // are the rows whose ParId equals its own id. Otherwise the invitees are the
                    // rows that share its ParId.
                    if (string.IsNullOrEmpty(ParId))
                    {
                        sqlRe = string.Format(sqlRe, search);
                    }
                    else
                    {
                        sqlRe = string.Format(sqlRe, SqlText(ParId));
                    }
                    dt1 = dbHelper.Select(sqlSe);
                    dt2 = dbHelper.Select(sqlRe);

                    // Only the last returned row is kept; if no row comes back, dt stays an empty
                    // hash and reading scheduletime below throws, so the method returns null.
                    foreach (IHashObject row in dt1)
                    {
                        dt = row;
                    }
                    // Ids 5 and 8 produce "5;8;", which has the same shape that doOk and doUpdate
                    // split on ';'.
                    foreach (IHashObject row in dt2)
                    {
                        typeIds += row.GetValue<string>("toEtypeId") + ";";
                        fullnames += row.GetValue<string>("fullname") + ";";
                    }  
                    dt.Add("SchedulerId", search);
                    dt.Add("ParId", ParId);
                    dt.Add("toEtypeId", typeIds);
                    dt.Add("efullname", fullnames);
                    // The English weekday name is lowercased and then replaced by its Chinese
                    // label; each check runs independently, and only one of them can match.
                    week=dt.GetValue<DateTime>("scheduletime").DayOfWeek.ToString().ToLower();
                    if (week.Equals("monday")) week = "星期一";
                    if (week.Equals("tuesday")) week = "星期二";
                    if (week.Equals("wednesday")) week = "星期三";
                    if (week.Equals("thursday")) week = "星期四";
                    if (week.Equals("friday")) week = "星期五";
                    if (week.Equals("saturday")) week = "星期六";
                    if (week.Equals("sunday")) week = "星期天";
                    dt.Add("weekDay", week);
                    // The transaction only reads here, and committing it simply closes it before
                    // the result is returned.
                    dbHelper.CommitTransaction();
                    return dt;
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    return null;
                }
            }
        }

        [WebMethod]
        public string doUpdate(IHashObject obj)
        {
            string AssistantEtypeId = AppUtils.UserInfo.UserID;
            string SchedulerId = obj.GetValue<string>("SchedulerId");
            string scheduletime = obj.GetValue<DateTime>("scheduletime").ToString("yyyy-MM-dd");
            string title = obj.GetValue<string>("title");
            string content = obj.GetValue<string>("content");
            string toEtypeId = obj.GetValue<string>("toEtypeId");
            // The duplicate check skips the entry being edited by excluding both its own id and
            // rows whose ParId is that id.
            string sqlCount = "SELECT title FROM Scheduler WHERE scheduletime='{0}' and SchedulerId!='{1}' and ParId!='{2}'";
            string[] str = toEtypeId.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // The delete removes only rows whose EtypeId is the current user, either the row with
            // this SchedulerId or the copies pointing at it, so another user's entry deletes
            // nothing.
            string sqlRee = @"DELETE FROM Scheduler WHERE (SchedulerId='{0}' OR ParId='{1}') AND EtypeId='{2}'";
            string sqlUpdate = @"INSERT INTO Scheduler (EtypeId,scheduletime,title,content,ToEtypeId) values('{0}','{1}','{2}','{3}','{4}'); select @@identity";
            sqlRee = string.Format(sqlRee, SqlText(SchedulerId), SqlText(SchedulerId), SqlText(AssistantEtypeId));
            sqlCount = string.Format(sqlCount, scheduletime, SqlText(SchedulerId), SqlText(SchedulerId));
            sqlUpdate = string.Format(sqlUpdate, AssistantEtypeId, scheduletime, SqlText(title), SqlText(content),AssistantEtypeId);
            String currentYear = obj.GetValue<DateTime>("scheduletime").Year.ToString();
            String currentMonth = obj.GetValue<DateTime>("scheduletime").Month.ToString();
            String currentDay = obj.GetValue<DateTime>("scheduletime").Day.ToString();
            string messageTitle = AppUtils.UserInfo.UserName + "创建了一个" + currentYear + "年" + currentMonth + "月" + currentDay + "日的日程";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                dbHelper.BeginTransaction();
                // Unlike doOk, the duplicate check here runs inside the transaction.
                IHashObjectList dt = dbHelper.Select(sqlCount);
                
                foreach (IHashObject row in dt)
                {
                    if (row.GetValue<string>("title") == title)
                    {
                        return "repeat";
                    }
                    
                }
                    // A delete that affects zero rows means the entry is missing or is not owned
                    // by this user, and the method falls through to "failed".
                    if (dbHelper.ExecuteNonQuerySQL(sqlRee) != 0)
                    {
                        string ParId = null;
                        // The identity of the re-inserted owner row is the ParId that the
                        // re-created invitee rows point to.
                        ParId = dbHelper.ExecuteScalerSQL(sqlUpdate).ToString();
                        if(!string.IsNullOrEmpty(ParId)&&!string.IsNullOrEmpty(toEtypeId)&&!toEtypeId.Equals(AppUtils.UserInfo.UserID))
                        {
                            foreach (string id in str)
                            {
                                string sqlInsert = @"INSERT INTO Scheduler (EtypeId,scheduletime,title,content,ToEtypeId,ParId) values('{0}','{1}','{2}','{3}','{4}','{5}')";
                                string sqlMe = @"INSERT INTO OA_Message (CatalogID,title,Content,CreateDate,ETypeID_SenderTypeID,ETypeID_ReceiverTypeID,ETypeID_CreatorTypeID,AttachmentID,IsRead,Type,Docking,SortOrder,MessageType) VALUES('001003002','{0}','{1}','{2}','{3}','{4}','{5}',0,0,'Message',0,0,'Invite')";
                                sqlMe = string.Format(sqlMe, SqlText(title), SqlText(messageTitle), DateTime.Now, AssistantEtypeId, SqlText(id), SqlText(id));
                                sqlInsert = string.Format(sqlInsert, AssistantEtypeId, scheduletime, SqlText(title), SqlText(content), SqlText(id), ParId);
                                sqlInsert = string.Format(sqlInsert, AssistantEtypeId, scheduletime, SqlText(title), SqlText(content), SqlText(id), ParId);
                                dbHelper.ExecuteNonQuerySQL(sqlInsert);
                                dbHelper.ExecuteNonQuerySQL(sqlMe);
                            }
                            dbHelper.CommitTransaction();
                            return "success";
                        }
                        else if (!string.IsNullOrEmpty(ParId) && string.IsNullOrEmpty(toEtypeId))
                        {
                            dbHelper.CommitTransaction();
                            return "success";
                        }
                        else
                        {
                            dbHelper.RollbackTransaction();
                            return "failed";
                        }
                    }
                
                    // This is reached only when the delete removed nothing.
                    return "failed";
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    return "failed";
                }
            }
        }

    }
}
