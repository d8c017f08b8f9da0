/*
 * Lets each user view, check and save a formula built from quantity variables. Saved formulas use
 * bracketed tokens such as [a], and the page shows bracketed Chinese labels instead. BianliangList
 * and BianliangList2 share the same keys and are used together to turn one form into the other.
 * Initialize loads the user's saved formula through Select, falls back to the system default, and
 * shows it in label form. SaveData turns labels back into tokens, rejects adjacent operators,
 * swaps each token for a number so IsExpression can evaluate it, and only then stores it through
 * UpdateExpression.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections.Concurrent;
using CarpaServer.Common;
using CarpaServer.Base;
using CarpaServer;



namespace CarpaServer.Buy
{
    public partial class BuySuggestExpressionService : PageService
    {
        /// <summary>
        /// Default formula in token form. It is used when the user has no saved row, and
        /// GetSystemExpressionString returns it in label form.
        /// </summary>
        private string _systemExpression = ExpressionClass.SystemExpression;
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "公式设置";
            // Select returns the first row for the current user. A null result means nothing is
            // saved yet, so an empty HashObject is built to carry the default.
            IHashObject ho = Select();
            string expressionValue = "";
            if (ho != null)
            {
                expressionValue = ho.GetValue<string>("expressioncontent");
            }
            else
            {
                ho = new HashObject();
                expressionValue = _systemExpression;
            }
            // Both the saved text and the default are in token form, so they are converted to
            // labels before reaching the page.
            ho["expressioncontent"] = GetStringExpression(expressionValue);
            Context["info"] = ho;
            Context["qtyDigits"] = AppUtils.ConfigNum.Pub_Qty;
        }
        /// <summary>
        /// 用中文表达式代替后台数字
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private string GetStringExpression(string expression)
        {
            // Replaces each token with its label, looking both up under the same key; for example
            // [c] becomes 【采购总量】. Every key of the second list must also exist in the first,
            // because a missing entry would pass Replace a null search string, which throws.
            IHashObject ho1 = BianliangList();
            IHashObject ho2 = BianliangList2();
            ICollection<string> keys = ho2.Keys;
            foreach (string key in keys)
            {
                expression = expression.Replace(ho1.GetValue<string>(key), ho2.GetValue<string>(key));
            }
            return expression;
        }
        #region Web Methods

        [WebMethod]
        public string GetSystemExpressionString()
        {
            return GetStringExpression(_systemExpression);
        }
        /// <summary>
        /// 公式获取
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObject Select()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                string strSql = "SELECT * FROM SuggestExpression WHERE EtypeId = @EtypeId ";
                return dbHelper.SelectFirstRow(strSql);
            }
        }
        /// <summary>
        /// 公式修改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public bool UpdateExpression(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ETypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@ExpressionContent", obj["expressioncontent"]);
                // Returns true only when the procedure reports at least one affected row. SaveData
                // maps false to -2.
                return dbHelper.ExecuteNonQueryProcedure("FN_BuySuggestUpdateExpression") > 0 ? true : false;
            }
        }
        /// <summary>
        /// 判断是否为完整的表达式
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool SetInCheck(HashObject data)
        {
            // Works on the token form. Returns true when the text is empty, is a lone +, - or (,
            // or is longer and ends in +, -, *, / or (. For example [a]+ gives true and [a] gives
            // false. A lone * or / gives false.
            string expression = data.GetValue<string>("expressioncontent");
            IHashObject ho1 = BianliangList();
            IHashObject ho2 = BianliangList2();
            ICollection<string> keys = ho2.Keys;
            foreach (string key in keys)
            {
                expression = expression.Replace(ho2.GetValue<string>(key), ho1.GetValue<string>(key));
            }

            if (expression.Length == 0)
            {
                return true;
            }
            else
            {
                if (expression.Length == 1)
                {
                    if (expression == "+" || expression == "-" || expression == "(")
                        return true;
                }
                else
                {
                    string mStr = expression.Substring(expression.Length-1, 1);
                    if (mStr == "+" || mStr == "-" || mStr == "*" || mStr == "/" || mStr == "(")
                        return true;
                }
                return false;
            }
        }

        [WebMethod]
        public int SaveData(HashObject data)
        {
            // Result codes: 0 means saved, -1 means malformed (adjacent operators or failed
            // evaluation), and -2 means the update reported no rows.
            string expression = data.GetValue<string>("expressioncontent");
            IHashObject ho1 = BianliangList();
            IHashObject ho2 = BianliangList2();
            ICollection<string> keys = ho2.Keys;
            foreach (string key in keys)
            {
                expression = expression.Replace(ho2.GetValue<string>(key), ho1.GetValue<string>(key));
            }
            // The token form is the text that gets stored.
            data["expressioncontent"] = expression;

            string str = data["expressioncontent"].ToString();
            // Rejects any two operators side by side before evaluation, such as [a]*-[b] or
            // [a]+/2.
            for (int i = 0; i < expression.Length; i++)
            {
                if (i < expression.Length - 1)
                {
                    string m1 = expression.Substring(i, 1);
                    if (m1 == "+" || m1 == "-" || m1 == "*" || m1=="/")
                    {
                        string m2 = expression.Substring(i+1, 1);
                        if (m2 == "+" || m2 == "-" || m2 == "*" || m2 == "/")
                            return -1;
                    }
                }
            }
                // Swaps each token for a sample decimal so the evaluator sees plain numbers. The
                // nth value becomes n, a point, and a number from 10 to 999. Seeding Random with n
                // gives the nth value the same number on every call. Only the copy in str changes,
                // so data keeps the tokens.
                ICollection<object> values = ho1.Values;
            int n=0;
            foreach (string value in values)
            {
                n++;
                Random random = new Random(n);
                int count = random.Next(10, 1000);
                str = str.Replace(value, n.ToString() + "." + count.ToString());
            }
            //判断是不是表达式
            if (!IsExpression(str))
            {
                return -1;
            }
            //修改公式
            else if (UpdateExpression(data))
            {
                return 0;
            }
            // 返回0代表 修改公式成功
            else
            {
                return -2;
            }
            //返回-1 代表公式格式不正确，没能通过运算
            //返回-2 代表公式修改失败
        }
        [WebMethod]
        public bool IsExpression(string expression)
        {
            // Only a null result or empty text counts as invalid. Any other text is accepted,
            // including results that read as positive infinity or not-a-number.
            Object obj = ExpressionClass.ExpressionResault2(expression);
            if (obj != null)
            {
                string msg = obj.ToString();
                if (msg == "正无穷大" || msg == "非数字")
                {
                    return true;
                }
                else if (msg == "")
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else
            {
                return false;
            }

        }
        #endregion

        [WebMethod]
        public IHashObject BianliangList()
        {
            // Maps each quantity key to the token written into saved formulas.
            IHashObject ho = new HashObject();
            ho["dzqxl"] = "[a]";
            ho["jxl"] = "[b]";
            ho["cgsl"] = "[c]";
            ho["cgbhl"] = "[d]";
            ho["cgdhl"] = "[e]";
            ho["xssl"] = "[f]";
            ho["xsbhl"] = "[g]";
            ho["xsdhl"] = "[h]";
            ho["xsthl"] = "[i]";
            ho["phdhl"] = "[k]";
            ho["phthsql"] = "[l]";
            ho["zdkcl"] = "[m]";
            ho["kcyl"] = "[n]";
            return ho;
        }

        [WebMethod]
        public IHashObject BianliangList2()
        {
            // Labels for the same keys as BianliangList. Replace works on plain substrings, so no
            // label may contain another label or a token.
            IHashObject ho = new HashObject();
            ho["dzqxl"] = "【对照期销量】";
            ho["jxl"] = "【均销量】";
            ho["cgsl"] = "【采购总量】";
            ho["cgbhl"] = "【采购补货数量】";
            ho["cgdhl"] = "【采购订货量】";
            ho["xssl"] = "【销售总量】";
            ho["xsbhl"] = "【销售补货数量】";
            ho["xsthl"] = "【销售退货量】";
            ho["xsdhl"] = "【销售订货量】";
            ho["phdhl"] = "【配货订货量】";
            ho["phthsql"] = "【配货退货申请量】";
            ho["zdkcl"] = "【最低库存量】";
            ho["kcyl"] = "【库存余量】";
            return ho;
        }
    }

}
