/*
 * Prepares the edit page for a repair product's opening quantity and saves it back. Initialize
 * reads the product and repair warehouse IDs from the page parameters. It copies the product's
 * descriptive fields and its current opening quantity into one hash placed in Context["obj"], then
 * adds the negative-stock and cost-price masking flags. Save receives that hash back from the
 * page, so it depends on typeid, ktypeid and qty keeping the keys Initialize gave them.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer;
using CarpaServer.Account;
using CarpaServer.Service;

namespace CarpaServer.Repair
{
    /// <summary>
    ///  维修商品期初编辑界面
    /// </summary>
    [NeedLogin]
    public class WxPtypeStartEditService : PageService
    {
        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();

            string PtypeID = PageParams["typeid"].ToString();//取得pagePara存帮的ptypeID
            string WxktypeID = PageParams["ktypeid"].ToString();//取得pagePara存帮的维修仓库ID  

            string userCode = string.Empty;//商品编码
            string fullName = string.Empty;//商品全称
            string name = string.Empty;//商品简称
            string entryCode = string.Empty;//助记符
            string standard = string.Empty;//规格

            string type = string.Empty;//型号
            string area = string.Empty;//产地
            string unit1 = string.Empty;//商品单位1
            int usefullifeday = 0;//保质期

            // When no product row is found, the fields keep their empty defaults and the shelf
            // life stays 0, so the page still opens with blank product details.
            DataRow r = AccountUtils.GetBaseInfoRow("ptype", PtypeID);
            if (r != null)
            {
                //取得商品信息
                userCode = r["usercode"] as string;
                fullName = r["fullname"] as string;
                name = r["name"] as string;
                entryCode = r["entrycode"] as string;
                standard = r["standard"] as string;
                type = r["type"] as string;
                area = r["area"] as string;
                unit1 = r["unit1"] as string;
                // Convert.ToInt16 accepts only values from -32768 to 32767; a larger stored value
                // throws OverflowException.
                usefullifeday = Convert.ToInt16(r["usefullifeday"]);
            }
            //把取得的商品资料传到界面上
            IHashObject obj = new HashObject();
            obj["usercode"] = userCode;
            obj["fullname"] = fullName;
            obj["name"] = name;
            obj["entrycode"] = entryCode;
            obj["standard"] = standard;
            obj["type"] = type;
            obj["area"] = area;
            obj["unit1"] = unit1;
            obj["usefullifeday"] = usefullifeday;

            IHashObject param = new HashObject();

            // The hash created just above is replaced by this result. Only its dqty entry is used,
            // and it is exposed as qty, the key Save reads.
            param = ServiceUtils.IniGetWxdbf("ptype", PtypeID, WxktypeID);//查询期初数量
            obj["qty"] = param["dqty"];
            
            //添加主键ID到界面上
            obj["typeid"] = PtypeID;
            obj["ktypeid"] = WxktypeID;

            // Sent as the string "1" or "0" rather than as a bool.
            obj["allowNegativeStock"] = SysData.AllowNegativeStock ? "1" : "0";//充许负库存
            Context["obj"] = obj;

            string passWordText = string.Empty;
            // Users allowed to check cost price get an empty text; all others get the "****" mask.
            passWordText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["passWordText"] = passWordText;
        }

        /// <summary>
        /// 【保存】维修商品期初
        /// </summary>
        [WebMethod]
        public bool Save(HashObject obj)
        {
            // Both IDs come back as the strings Initialize stored. Convert.ToDecimal turns a null
            // qty into 0 and throws FormatException on non-numeric text.
            return ServiceUtils.IniModifyWxDbf(obj["typeid"] as string, obj["ktypeid"] as string, Convert.ToDecimal(obj["qty"])); 
        }
        #endregion
    }
}
