/*
 * Sets up the header selectors and row pricing for one goods-bill type. InitializeHead builds a
 * list of four selector descriptors and stores it in the service context under "InfoHeadField".
 * Etype, Dtype and Ktype name BCtype as their required parent, and BCtype's tag lists them for
 * clearing. The price override lets the base fill the row, then replaces its price with the cost
 * price.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class GoodsBillService_57 : GoodsBillServiceBase
    {
        public GoodsBillService_57(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            IHashObjectList ctlInfo = new HashObjectList();
            IHashObject oneCtl = new HashObject();
            oneCtl["name"] = "BCtype";
            oneCtl["datafield"] = "bctypeid";
            oneCtl["displayfield"] = "bcfullname";
            oneCtl["label"] = "机　　构：";
            // Select type is 16 when the user IsJmOperator and 23 otherwise.
            oneCtl["tag"] = ("SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Etype,Dtype");
            // The extra filter applies only to users who are not IsJmOperator.
            if (!AppUtils.UserInfo.IsJmOperator) oneCtl["sqlforwhere"] = " And selfhelp=0 ";
            oneCtl["mustinput"] = "1";
            // Read-only only for IsJmOperator users whose configured branch field for this voucher
            // type is "bctypeid"; _VchType must convert to an int or this throws.
            oneCtl["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == oneCtl["datafield"].ToString();
            ctlInfo.Add(oneCtl);

            oneCtl = new HashObject();
            oneCtl["name"] = "Etype";
            oneCtl["datafield"] = "etypeid";
            oneCtl["displayfield"] = "efullname";
            oneCtl["label"] = "经手　人：";
            oneCtl["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneCtl["mustinput"] = "1";
            ctlInfo.Add(oneCtl);

            oneCtl = new HashObject();
            oneCtl["name"] = "Dtype";
            oneCtl["datafield"] = "dtypeid";
            oneCtl["displayfield"] = "dfullname";
            oneCtl["label"] = "部　　门：";
            oneCtl["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneCtl["mustinput"] = "0";
            ctlInfo.Add(oneCtl);
            oneCtl = new HashObject();
            oneCtl["name"] = "Ktype";
            oneCtl["datafield"] = "ktypeid";
            oneCtl["displayfield"] = "kfullname";
            oneCtl["label"] = "仓　　库：";
            oneCtl["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneCtl["mustinput"] = "1";
            ctlInfo.Add(oneCtl);
            // Replaces any earlier InfoHeadField value in the context.
            _Service.Context["InfoHeadField"] = ctlInfo;
        }

        public override void QueryGridBaseInfo_FillRowPrice(IHashObject objPrice, IHashObject objResult)
        {
            base.QueryGridBaseInfo_FillRowPrice(objPrice, objResult);  
            // Overwrites the base's price: costprice "12.5" gives 12.5, while "0" or "-3" gives 0;
            // a non-numeric costprice throws.
            objResult["price"] = Convert.ToDecimal(objPrice["costprice"].ToString()) > 0 ? objPrice["costprice"] : 0;                      
        }
    }
}
