/*
 * Prepares and saves the purchase price presets for one trading unit or for all units at once.
 * Initialize loads the unit's stored record, adds today's date and the edit mode to it, and puts
 * it in the page context along with dropdown sources, labels and visibility flags. In single mode
 * the first five characters of the unit id choose the dropdowns; bulk mode replaces them with one
 * fixed set. Save takes the edited object back from the page, passes its fields to the
 * FZWJGLBtypeW stored procedure, and returns that procedure's return value.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceSet
{
    /// <summary>
    /// PDA单位进价资料预设
    /// </summary>
    public class UWJModifyBInfoService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //获取往来单位账户   
            string strBtypeId = this.PageParams["btypeid"].ToString();
            string sbtypeid;
            IHashObject strObj = new HashObject();
            // The unit's stored preset fields become the object the page edits; editdate and
            // editmode are added to it so that Save receives them back.
            strObj = UWJModifyBInfoDataSourceHelper.DoQuery(strBtypeId);

            strObj["editdate"] = AppUtils.GetCruDate();
            strObj["editmode"] = this.PageParams["editmode"].ToString();

            // In any mode other than "One", the four price-choice fields are blanked, so a bulk
            // edit starts from empty choices instead of the loaded unit's values.
            if (this.PageParams["editmode"].ToString() != "One")
            {
                strObj["barterrate"] = "";
                strObj["discounttypeid"] = "";
                strObj["pricetypeid"] = "";
                strObj["marketdiscountid"] = "";
            }
            base.Context["obj"] = strObj;

            // Only the display name goes into the context here; the id itself travels in obj.
            base.Context["btypename"] = AppUtils.GetBaseFullName("btype", @strBtypeId);

            // Only the first five characters choose the dropdown set; an id shorter than five
            // characters makes Substring throw ArgumentOutOfRangeException.
            sbtypeid = strBtypeId.Substring(0, 5);
            // In "One" mode these cases decide what the page shows; in bulk mode the else branch
            // below overwrites every key they set. A prefix outside "00001" to "00005" sets no
            // dropdown, label or visibility key here. Example: a btypeid starting "00003" loads
            // the "S" price list and the 代销折扣选择： label.
            switch (@sbtypeid)
            {
                //1，购估进价―批发进价―预设进价    2，购估进价 ――零售售价 ――标价
                case "00001":
                    //下拉框“折扣选择”
                    base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                    //下拉框“预设进价”
                    base.Context["pricesourse"] = AppUtils.GetPriceList("R,S", true, "无");
                    base.Context["discountIsVisible"] = true;
                    base.Context["priceIsVisible"] = true;
                    base.Context["discountname"] = "折扣选择：";
                    base.Context["pricename"] = "预设进价：";
                    break;
                //1,批发售价 ――标价    2,批发售价――批发售价――售价
                case "00002":
                    //下拉框“折扣选择”
                    base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                    //下拉框“售价选择”
                    base.Context["pricesourse"] = AppUtils.GetPriceList("R,S", true, "无");
                    base.Context["discountIsVisible"] = true;
                    base.Context["priceIsVisible"] = true;
                    base.Context["discountname"] = "折扣选择：";
                    base.Context["pricename"] = "售价选择：";
                    break;
                //1,购估进价――零售售价――代销价    2,购估进价――零售售价――售价
                case "00003":
                    //下拉框“折扣选择”
                    base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                    //下拉框“售价选择”
                    base.Context["pricesourse"] = AppUtils.GetPriceList("S", true, "无");
                    base.Context["discountIsVisible"] = true;
                    base.Context["priceIsVisible"] = true;
                    base.Context["discountname"] = "代销折扣选择：";
                    base.Context["pricename"] = "售价选择：";
                    break;
                //1,加盟总销价 ――标价    2,加盟总销价――总销价
                case "00004":
                    //下拉框“折扣选择”
                    base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                    //下拉框“售价选择”
                    base.Context["pricesourse"] = AppUtils.GetPriceList("S", true, "无");
                    base.Context["discountIsVisible"] = true;
                    base.Context["priceIsVisible"] = true;
                    base.Context["discountname"] = "折扣选择：";
                    base.Context["pricename"] = "售价选择：";
                    break;
                // 1,直营售价 ――标价    2,直营售价――直营售价
                case "00005":
                    //下拉框“折扣选择”
                    base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                    //下拉框“售价选择”
                    base.Context["pricesourse"] = AppUtils.GetPriceList("S", true, "无");
                    base.Context["discountIsVisible"] = true;
                    base.Context["priceIsVisible"] = true;
                    base.Context["discountname"] = "折扣选择：";
                    base.Context["pricename"] = "售价选择：";
                    break;
                default:
                    break;
            }
            //下拉框“市场折扣”
            base.Context["marketsourse"] = AppUtils.GetPriceList("M", true, "无");

            /************************** 根据修改模式显示修改界面 begin**************************/
            if (this.PageParams["editmode"].ToString() == "One")
            {
                base.Context["marketIsVisible"] = false;
                base.Context["alledit"] = false;
                base.Context["oneedit"] = true;
            }
            else
            {
                // Bulk mode ignores the unit prefix: it always uses the "D" discount list, the
                // "R,S" price list and the 售价选择： label, shows both dropdowns, and switches from
                // the single-unit layout to the all-units layout.
                base.Context["discountsourse"] = null;
                base.Context["pricesourse"] = null;
                base.Context["discountsourse"] = AppUtils.GetPriceList("D", true, "无");
                base.Context["pricesourse"] = AppUtils.GetPriceList("R,S", true, "无");
                base.Context["discountname"] = "折扣选择：";
                base.Context["pricename"] = "售价选择：";
                base.Context["discountIsVisible"] = true;
                base.Context["priceIsVisible"] = true;
                base.Context["marketIsVisible"] = true;
                base.Context["alledit"] = true;
                base.Context["oneedit"] = false;

            }
            /************************** 根据修改模式显示修改界面 end**************************/
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <returns></returns>
        [WebMethodAttribute()]
        public int Save(HashObject obj)
        {
            //是否调换01；
            int changetype;
            // canchange must hold a boxed bool; the procedure receives it as 1 or 0.
            if ((bool)obj["canchange"])
            {
                changetype = 1;
            }
            else
            {
                changetype = 0;
            }

            int cresult;
            // The helper is disposed when this block ends, after the procedure has run and its
            // return value has been read.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // cMode carries the raw edit mode. With "One", the procedure gets this unit's
                // btypeid as typeid; otherwise typeid is empty.
                dbHelper.AddParameter("cMode", obj["editmode"]);

                /************************** 根据修改模式指定是更改单个往来单位*************/
                /**还是全部往来单位。cMode='One'为更改单个往来单位，否则为全部往来单位 END**********/
                if (obj["editmode"].ToString() == "One")
                {
                    dbHelper.AddParameter("typeid", obj["btypeid"]);
                }
                else
                {
                    dbHelper.AddParameter("typeid", "");
                }

                // editdate is the date Initialize set unless the page changed it, and it is sent
                // as text.
                dbHelper.AddParameter("date", obj["editdate"].ToString());
                dbHelper.AddParameter("InputNo", obj["etypeid"]);
                dbHelper.AddParameter("BarterRate", obj["barterrate"]);
                dbHelper.AddParameter("BarterTerm", obj["barterterm"]);
                dbHelper.AddParameter("nowchange", obj["nowchange"]);
                // discount and DiscountChoose are always sent as 0; the chosen discount reaches
                // the procedure only through discountid.
                dbHelper.AddParameter("discount", 0);            //原始折扣
                dbHelper.AddParameter("canChange", changetype);
                dbHelper.AddParameter("comment", obj["comment"]);
                dbHelper.AddParameter("LowLimitation", obj["lowlimitation"]);
                dbHelper.AddParameter("MarketDiscount", obj["marketdiscountid"]);

                // Single-unit saves send an empty Operator and ModifyChange 0; bulk saves take
                // operateid and dModifyChang from the page object.
                if (obj["editmode"].ToString() == "One")
                {
                    dbHelper.AddParameter("Operator", "");        //操作员
                    dbHelper.AddParameter("ModifyChange", 0);  //修改变化
                }
                else
                {
                    dbHelper.AddParameter("Operator", obj["operateid"]);        //操作员
                    dbHelper.AddParameter("ModifyChange", obj["dModifyChang"]);  //修改变化

                }

                dbHelper.AddParameter("DiscountChoose", 0);    //折扣选择
                dbHelper.AddParameter("SalePriceid", obj["pricetypeid"]);
                dbHelper.AddParameter("discountid", obj["discounttypeid"]);     //折扣id
                // The procedure's return value is passed back to the page unchanged.
                cresult = dbHelper.ExecuteReturnValueProcedure("FZWJGLBtypeW");
            }
            return cresult;
        }
    }
}
