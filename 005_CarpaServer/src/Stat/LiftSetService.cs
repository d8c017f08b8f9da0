/*
 * Edits and validates user-defined calculation formulas kept in the Expression table. Initialize
 * loads the formula whose id comes in the page parameters, or blank values with id "0" for a new
 * one, and gives them to the page as one object. Save checks operator placement in the hidden form
 * of the formula, swaps field names for fixed numbers and lets the CheckExpression procedure
 * evaluate the result, and when flag is "1" stores the formula through GP_InsertPression. Its
 * result object carries a code in "re" and a message in "msg".
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class LiftSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string Sub = string.Empty;
            string SubName = string.Empty;
            string comment = string.Empty;
            string hiddenSub = string.Empty;
            string id = PageParams["id"].ToString();
            DataRow row;
            if (!string.IsNullOrEmpty(id))
            {
                using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                {
                    dbhelper.AddParameter("@id", id);
                    // ISNULL turns a missing comment into an empty string; the columns are read
                    // below with lowercase names, which DataRow lookup matches case-insensitively.
                    row = dbhelper.ExecuteFirstRowSQL("SELECT ID,EtypeID,Sub,SubName,ISNULL(Comment,'') as Comment,hiddenSub FROM Expression WHERE ID=@id");
                    if (row != null)
                    {
                        Sub = row["sub"].ToString();
                        SubName = row["subname"].ToString();
                        hiddenSub = row["hiddenSub"].ToString();
                        comment = row["comment"].ToString();
                    }
                }
            }
            else
            {
                // A new formula reaches the page with id "0", which Save later passes on to
                // GP_InsertPression.
                id = "0";
            }
            HashObject obj = new HashObject();
            obj["sub"] = Sub;
            obj["subName"] = SubName;
            obj["hiddenSub"] = hiddenSub;
            obj["comment"] = comment;
            obj["col"] = 0;
            obj["oper"] = 0;
            obj["id"] = id;
            Context["obj"] = obj;
        }
        [WebMethod]
        public HashObject Save(HashObject obj)
        {
            HashObject hashObj = new HashObject();
            hashObj["re"] = 0;
            hashObj["msg"] = "";
            string msg = "输入的公式出错，请检查后重新录入";
            string hiddenSub;

            // hiddenSub is the form used for the syntax checks and is also stored unchanged as
            // tmpRow.
            hiddenSub = ((object)obj["hiddenSub"]).ToString();
            int errValue;

            // 常数处理
            string tmpRow = hiddenSub;
            // Minus is folded into plus so the checks below see one operator sign for both.
            string tmpRowReplace1 = hiddenSub.Replace("-", "+");//处理(-)情况
            // Each Replace strips one pair of parentheses from around every 计算常量 at once, so the
            // repeated calls unwrap nesting level by level: "((计算常量))" becomes "(计算常量)" and then
            // "计算常量".
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");
            tmpRowReplace1 = tmpRowReplace1.Replace("(计算常量)", "计算常量");

            string isConstant = "0";
            // isConstant becomes "1" when a constant sits next to an operator past the start of
            // the text, e.g. "销售金额+计算常量" finds "+计算常量" at index 4.
            if (tmpRowReplace1.IndexOf("+计算常量") > 0 || tmpRowReplace1.IndexOf("计算常量+") > 0)
            {
                isConstant = "1";
            }

            string tmpRowReplace = tmpRowReplace1.Replace("-", "+");
            tmpRowReplace = tmpRowReplace1.Replace("×", "+");
            tmpRowReplace = tmpRowReplace1.Replace("÷", "+");
            errValue = 0;
            // Flags '(' followed by '+', which also covers a former '-', and the next test flags
            // '+' followed by ')'; if both match, the second message is the one returned.
            if (tmpRowReplace.IndexOf("(+") > 0)
            {
                errValue = 1;
                msg = "＋、－、×、÷这四个运算符前必须是计算字段、计算常量或）";
            }
            if (tmpRowReplace.IndexOf("+)") > 0)
            {
                errValue = 1;
                msg = "＋、－、×、÷这四个运算符后必须是计算字段、计算常量或（";
            }
            if (errValue == 1)
            {
                // Code -1 means operator placement failed; nothing is evaluated or saved.
                hashObj["re"] = -1;
                hashObj["msg"] = msg;
                return hashObj;
            }

            string sub = ((object)obj["sub"]).ToString();
            string subName = ((object)obj["subName"]).ToString();
            string comment = ((object)obj["comment"]).ToString();
            // objsub keeps the formula as the user typed it, and that is what gets stored; only
            // the copy in sub is rewritten for evaluation.
            string objsub = sub;
            sub = sub.Replace("×", "*");
            sub = sub.Replace("÷", "/");
            // Each field name becomes a fixed number with a leading space, so the text turns into
            // plain arithmetic the procedure can evaluate; × and ÷ have already become * and /.
            sub = sub.Replace("销售金额", " 11.1100");
            sub = sub.Replace("价税合计", " 22.2200");
            sub = sub.Replace("销售数量", " 33.3300");
            sub = sub.Replace("销售毛利", " 44.4400");
            sub = sub.Replace("收款金额", " 55.5500");
            sub = sub.Replace("结算金额", " 66.6600");
            sub = sub.Replace("职员提成比例", " 77.7700");

            int re = 0;
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // A return value of 0 means the expression evaluated; any other value is
                    // reported with the division-by-zero message.
                    re = dbHelper.ExecuteReturnValueProcedure("CheckExpression", sub);
                    if (re == 0)
                    {
                        // -41 marks a formula that passed the check; with flag "0" the call is
                        // only a check and stops here.
                        hashObj["re"] = -41;
                        hashObj["msg"] = "公式正确！";
                        if (((object)obj["flag"]).ToString() == "0")
                        {
                            return hashObj;
                        }
                    }
                    else
                    {
                        hashObj["re"] = -2;
                        hashObj["msg"] = "公式设置有除数为0的情况，请检查后重新录入！";
                        return hashObj;
                    }
                }
            }
            catch
            {
                // An exception from the check also yields -2, but with the general formula error
                // message.
                hashObj["re"] = -2;
                hashObj["msg"] = "输入的公式出错，请检查后重新录入！";
                return hashObj;
            }

            if (re == 0)
            {
                if (((object)obj["flag"]).ToString() == "1")
                {
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        // Passes the id ("0" for new), user, name, typed formula, comment,
                        // constant flag and raw hidden formula, in this order.
                        re = dbHelper.ExecuteReturnValueProcedure("GP_InsertPression", 
                            obj["id"],
                            UserInfo.UserID,
                            subName,
                            objsub,
                            comment,
                            isConstant,
                            tmpRow);
                        if (re != 0)
                        {
                            // -2代表有相同名的公式
                            if (re == -2)
                            {
                                hashObj["re"] = -3;
                                hashObj["msg"] = "存在同名公式，请重新修改好保存 ！";
                            }
                        }
                        else
                        {
                            hashObj["re"] = 0;
                            hashObj["msg"] = "公式设置成功！";
                        }
                    }
                }
            }

            return hashObj;
        }
    }
}
