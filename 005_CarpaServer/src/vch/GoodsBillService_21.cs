/*
 * Builds the header field list for this goods bill type. Five entries are built, each a HashObject
 * with a name, a data field, a display field, a label, a selector tag and a must-input flag. They
 * are stored in order under the page context key "InfoHeadField". BCtype comes first. The other
 * four entries name it as PARENTCONTROL with ISMUSTPARENT=1, and its CLEARCONTROL lists those same
 * four names, so changing BCtype empties them. Whether the current user is a JM operator changes
 * BCtype's select type, where filter and read-only flag.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Html;

namespace CarpaServer.vch
{
    /// <summary>
    /// 配货单服务
    /// </summary>
    public class GoodsBillService_21 : GoodsBillServiceBase
    {
        #region 构造

        public GoodsBillService_21(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        /// <summary>
        /// 初始化单据头
        /// </summary>
        protected override void InitializeHead()
        {
            IHashObjectList filedlst = new HashObjectList();
            IHashObject head = new HashObject();

            //接收单位
            head["name"] = "BCtype";
            head["datafield"] = "bctypeid";
            head["displayfield"] = "bcfullname";
            head["label"] = "机　　构：";
            // Select type is 16 for JM operators and 23 otherwise; the CLEARCONTROL names must
            // match the "name" keys of the entries added below.
            head["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16":"23") + "|CLEARCONTROL=Ktype,Ktype2,Etype,Dtype";
            // Only non-JM operators get the extra " And selfhelp=0 " condition, which begins with
            // And so it extends an existing where clause.
            if(!AppUtils.UserInfo.IsJmOperator)
                head["sqlforwhere"] = " And selfhelp=0 ";
            head["mustinput"] = "1";
            // True only for a JM operator when the configured branch data field for this voucher
            // type equals "bctypeid"; _VchType must convert to an integer or Convert.ToInt32
            // throws.
            head["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == head["datafield"].ToString();
            filedlst.Add(head);

            //经手人
            head = new HashObject();
            head["name"] = "Etype";
            head["datafield"] = "etypeid";
            head["displayfield"] = "efullname";
            head["label"] = "经手　人：";
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            head["mustinput"] = "1";
            filedlst.Add(head);

            //部　　门
            head = new HashObject();
            head["name"] = "Dtype";
            head["datafield"] = "dtypeid";
            head["displayfield"] = "dfullname";
            head["label"] = "部　　门：";
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Department is the only optional field in this list.
            head["mustinput"] = "0";
            filedlst.Add(head);

            //调入仓库
            head = new HashObject();
            head["name"] = "Ktype";
            head["datafield"] = "ktypeid";
            head["displayfield"] = "kfullname";
            head["label"] = "调入仓库：";
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            head["mustinput"] = "1";
            filedlst.Add(head);

            //调出仓库
            head = new HashObject();
            head["name"] = "Ktype2";
            head["datafield"] = "ktypeid2";
            head["displayfield"] = "kfullname2";
            head["label"] = "调出仓库：";
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            head["mustinput"] = "1";
            filedlst.Add(head);

            // Assigning the key replaces any list already stored under "InfoHeadField".
            _Service.Context["InfoHeadField"] = filedlst;
        }
        #endregion
    }
}
