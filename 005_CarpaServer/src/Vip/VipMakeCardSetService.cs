/*
 * Creates VIP cards in bulk for a numeric range of card numbers. Initialize supplies default make
 * and validity dates. SaveData passes the submitted form to Savebatch, which checks the card type
 * and then calls a stored procedure once per number in the range. Savebatch collects the numbers
 * the procedure reports as duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Vip
{
    public class VipMakeCardSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();           
            info["makeDate"] = AppUtils.GetCruDate();
            // The default validity is twenty years from today, in yyyy-MM-dd form.
            info["validDate"] = DateTime.Today.AddYears(20).ToString("yyyy-MM-dd");
            Context["info"] = info;
        }
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int result = 0;
            // Savebatch returns -99 when the card type check fails and 0 otherwise.
            result = VipMakeCardSetHelper.Savebatch(data);
            return result;
        }
    }
    public static class VipMakeCardSetHelper
    {
        /// <summary>
        /// 批量保存数据
        /// </summary>
        /// <param name="data">需要保存的数据</param>
        /// <returns>操作结果信息</returns>
        public static int Savebatch(IHashObject data)
        {
            int result = 0;
            Galbenia.Web.Script.IHashObject outParams = new HashObject(); ;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int isLenCheck = data.GetValue<int>("edtLen", 0);
                // Work continues only if a vipcardtypes row exists with isStop = 1 and an orderid
                // equal to the submitted vipcardtypeid, converted to an integer.
                IHashObject hasCard = dbHelper.SelectFirstRow(
                    "select 1 from vipcardtypes " +
                    " where isStop = 1 and orderid=" + Convert.ToInt32(((IDictionary<string, object>)data)["vipcardtypeid"]) + " ");
                if (hasCard == null)
                {
                    AppUtils.CheckError(true, "卡类型被停用或被删除！", null);
                    return -99;
                }
                long startNo = 0;
                long endNo = 0;
                string setCardin = "";

                int isflash = data.GetValue<int>("edtLen", 0);
                string minCardNo = data.GetValue<string>("minCardNo");
                string maxCardNo = data.GetValue<string>("maxCardNo");
                string prefix = data.GetValue<string>("prefix").Trim();

                // Both bounds must parse as Int64. When min is greater than max, no cards are
                // made.
                startNo = Convert.ToInt64(((IDictionary<string, object>)data)["minCardNo"].ToString());
                endNo = Convert.ToInt64(((IDictionary<string, object>)data)["maxCardNo"].ToString());
                string eightBitValue = string.Format("{0:d" + isflash.ToString() + "}", 0);                
                Int32 existCardNum = 0;
                string existCardStr = "";
                while (startNo <= endNo)
                {
                    // With a length of 0 the number is appended to the prefix as is. Otherwise it
                    // is zero-padded: prefix VIP, length 6 and number 42 give VIP000042, and a
                    // number longer than the length is kept whole.
                    if (isflash == 0)
                    {
						setCardin = prefix + startNo.ToString();
                    }
                    else
					{
						setCardin = prefix + startNo.ToString().PadLeft(isflash, '0');
					}
                    result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue(
                         "FZSetMakeCardInfo", out outParams,
                            "A", 0, setCardin, ((IDictionary<string, object>)data)["vipcardtypeid"], "", ((IDictionary<string, object>)data)["makeDate"], 1, ((IDictionary<string, object>)data)["comment"], ((IDictionary<string, object>)data)["validDate"], 0);
                    // A return of -1 marks the number as a duplicate. The loop still runs through
                    // the whole range, and all duplicates are reported together in one message
                    // afterwards.
                    if (result == -1)
                    {
                        existCardNum = -1;
                        existCardStr = existCardStr + setCardin + "卡号有重复\n";
                    }
                    startNo++;
                }
                if (existCardNum == -1)
                {
                    AppUtils.CheckError(true,existCardStr,null);
                }
            }
            return 0;
        }
    }
}
