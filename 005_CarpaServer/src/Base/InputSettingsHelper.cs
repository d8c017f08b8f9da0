/*
 * Reads a user's OperatorConfig row and saves the unit-price printing choice, and also lists the
 * price kinds the user may pick. One DbHelper is passed in and kept for every call. Each method
 * adds its parameters to that helper right before it runs its own statement or procedure.
 * GetSettings turns a missing row or blank values into 0. Save sends the price to
 * GP_SaveOperatorConfig. GetPriceLimitDataSource builds the choice list from the current Limit
 * flags.
 */
using Galbenia.Web.Script;
using System.Windows.Forms;
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class InputSettingsHelper
    {
        /// <summary>
        /// Supplied by the caller and never disposed here; the same instance is shared by every
        /// method of this helper.
        /// </summary>
        private DbHelper dbHelper;

        public InputSettingsHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        #region 单价打印启用设置
        /// <summary>
        /// Returns the first OperatorConfig row for etypeID. If there is no row, it returns a new
        /// hash with associate and price set to 0. In a found row, an empty-string associate or
        /// price is also replaced by 0.
        /// </summary>
        public IHashObject GetSettings(string etypeID)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            IHashObject hash = dbHelper.SelectFirstRow("select * from OperatorConfig where etypeID = @etypeID");
            if (hash == null)
            {
                hash = new HashObject();
                hash["associate"] = 0;
                hash["price"] = 0;
            }
            if (hash["associate"].ToString().Length == 0) hash["associate"] = 0;
            if (hash["price"].ToString().Length == 0) hash["price"] = 0;
            return hash;
        }

        /// <summary>
        /// Saves only the price. The id sent is always the logged-in user rather than any passed
        /// id, and ifAssociate is always sent as "1", whatever data holds.
        /// </summary>
        public void Save(IHashObject data)
        {
            dbHelper.AddParameter("@ETypeID", UserInfo.UserID);
            dbHelper.AddParameter("@PriceValue", data["price"]);
            dbHelper.AddParameter("@ifAssociate", "1");
            dbHelper.ExecuteNonQueryProcedure("GP_SaveOperatorConfig");
        }

        /// <summary>
        /// 单价打印启用数据源
        /// </summary>
        /// <param name="etypeID"></param>
        /// <returns></returns>
        public IHashObjectList GetPriceLimitDataSource(string etypeID)
        {
            // The "0" entry, which means no price is printed, is always first. Each later entry
            // appears only when its Limit flag is on, in a fixed order with values "1" to "13".
            // For example, with only the sale price 2 and retail price flags on, the values are 0,
            // 2, 11.
            IHashObjectList hashObjectList = new HashObjectList();
            IHashObject hashObject=new HashObject();
            hashObject["pricename"] = "不打印单价";
            hashObject["pricevalue"] = "0";
            hashObjectList.Add(hashObject);

            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价1";
                hashObject["pricevalue"] = "1";
                hashObjectList.Add(hashObject);
            }

            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价2";
                hashObject["pricevalue"] = "2";
                hashObjectList.Add(hashObject);
            }
         
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价3";
                hashObject["pricevalue"] = "3";
                hashObjectList.Add(hashObject);
            }
         
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价4";
                hashObject["pricevalue"] = "4";
                hashObjectList.Add(hashObject);
            }
     
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价5";
                hashObject["pricevalue"] = "5";
                hashObjectList.Add(hashObject);
            }
          
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价6";
                hashObject["pricevalue"] = "6";
                hashObjectList.Add(hashObject);
            }
        
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价7";
                hashObject["pricevalue"] = "7";
                hashObjectList.Add(hashObject);
            }
         
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价8";
                hashObject["pricevalue"] = "8";
                hashObjectList.Add(hashObject);
            }
        
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价9";
                hashObject["pricevalue"] = "9";
                hashObjectList.Add(hashObject);
            }
         
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "预设售价10";
                hashObject["pricevalue"] = "10";
                hashObjectList.Add(hashObject);
            }
        
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "零售价";
                hashObject["pricevalue"] = "11";
                hashObjectList.Add(hashObject);
            }
       
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "最高售价";
                hashObject["pricevalue"] = "12";
                hashObjectList.Add(hashObject);
            }
         
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                hashObject = new HashObject();
                hashObject["pricename"] = "最低售价";
                hashObject["pricevalue"] = "13";
                hashObjectList.Add(hashObject);
            }
            return hashObjectList;
        }
        #endregion

    }
}
