/*
 * Builds the header-field definitions for this bill type and stores them in the page service
 * context under InfoHeadField. Each field is a HashObject holding name, data and display columns,
 * a label, a pipe-separated tag and a mustinput flag. The organization field BCtype is the parent
 * of every other field, and its CLEARCONTROL list names all four of them, so changing it empties
 * them. Only the organization field's selection type, filter and read-only state depend on the
 * logged-in user.
 */
using System;
using Galbenia.Web.Script;
namespace CarpaServer.vch
{
    public class GoodsBillService_126 : GoodsBillServiceBase                //工厂配货单
    {
        public GoodsBillService_126(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }
        /// <summary>
        /// 初始化表头信息
        /// </summary>
        protected override void InitializeHead()
        {
            //表头项目
            IHashObjectList setHeadField = new HashObjectList();
            IHashObject oneHeadField = new HashObject();

            oneHeadField["name"] = "BCtype";
            oneHeadField["datafield"] = "bctypeid";
            oneHeadField["displayfield"] = "bcfullname";
            oneHeadField["label"] = "机　　构：";
            // Tag values are key=value pairs joined by |. The selection type is 16 for a Jm
            // operator and 23 otherwise, so a non-Jm user gets
            // SELECTTYPE=23|CLEARCONTROL=Ktype,Etype,Dtype,Btype.
            oneHeadField["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Etype,Dtype,Btype";
            // Only non-Jm users get this where-clause fragment, which limits the organization list
            // to rows with selfhelp=0; it starts with And so it joins an existing condition.
            if (!AppUtils.UserInfo.IsJmOperator)
                oneHeadField["sqlforwhere"] = " And selfhelp=0 ";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            // Read-only is true only for a Jm operator whose branch data field, looked up for this
            // voucher type, is exactly bctypeid.
            oneHeadField["isreadonly"] = (AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == oneHeadField["datafield"].ToString());
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Etype";
            oneHeadField["datafield"] = "etypeid";
            oneHeadField["displayfield"] = "efullname";
            oneHeadField["label"] = "经手　人：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Dtype";
            oneHeadField["datafield"] = "dtypeid";
            oneHeadField["displayfield"] = "dfullname";
            oneHeadField["label"] = "部　　门：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Department is the only optional header field here (mustinput "0").
            oneHeadField["mustinput"] = "0";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);



            oneHeadField = new HashObject();
            oneHeadField["name"] = "Btype";
            oneHeadField["datafield"] = "btypeid";
            oneHeadField["displayfield"] = "bfullname";
            oneHeadField["label"] = "发货单位：";
            oneHeadField["tag"] = "SELECTTYPE=107|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Btype also carries a list of overrides, each pairing a parentcontrolid with a
            // selecttype: one for parent id 00004 and one keyed default. These sit alongside the
            // SELECTTYPE=107 in its tag.
            System.Collections.IList changesetbyparentcontrolid = new System.Collections.Generic.List<IHashObject>();
            changesetbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "96" }));
            changesetbyparentcontrolid.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "11" }));
            oneHeadField["changesetbyparentcontrolid"] = changesetbyparentcontrolid;
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);

            oneHeadField = new HashObject();
            oneHeadField["name"] = "Ktype";
            oneHeadField["datafield"] = "ktypeid";
            oneHeadField["displayfield"] = "kfullname";
            oneHeadField["label"] = "收货仓库：";
            oneHeadField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oneHeadField["mustinput"] = "1";            //once用于物流些必须要的字段
            setHeadField.Add(oneHeadField);


            // Assigning the whole list replaces any InfoHeadField already in the context.
            _Service.Context["InfoHeadField"] = setHeadField;
        }
    }
}
