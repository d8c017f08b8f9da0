/*
 * Defines the entry form for one money bill type by building two lists of field descriptors and
 * storing them in the page service context: the header controls under "InfoHeadField" and the grid
 * columns under "InfoGridField". The organization control BCtype is the parent of the handler,
 * department and counterparty controls, and its CLEARCONTROL tag names those same three, so
 * changing the organization resets them. Which organizations can be picked, and whether BCtype is
 * editable at all, depends on whether the logged-in user is a group operator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Web.UI;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class MoneyBillService_128 : MoneyBillServiceBase
    {
        public MoneyBillService_128(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {


        }

        protected override void InitializeHead()
        {
            IHashObjectList ihotlFields = new HashObjectList();
            IHashObject iho = new HashObject();

            //集团化后，要根据登录人所属的机构进行取值
            iho["name"] = "BCtype";        //控件名

            iho["datafield"] = "bctypeid"; //要填入的字段名
            iho["displayfield"] = "bcfullname";//显示名称字段
            iho["label"] = "机　　构：";
            // SELECTTYPE becomes "16" for a group operator and "31" for everyone else. The
            // CLEARCONTROL list must stay in step with the controls below that name BCtype as
            // PARENTCONTROL.
            iho["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype"; //只选末级机构
            if (!AppUtils.UserInfo.IsJmOperator)
                iho["sqlforwhere"] = " And selfhelp=0 ";//非集团管理员时，不可选择一个自助的机构
            iho["mustinput"] = "1";
            // The lookup converts _VchType to an int and compares the returned field name with
            // "bctypeid". For example, a group operator on a bill type whose branch field is
            // "bctypeid" gets a read-only organization; any other user can always edit it.
            iho["isreadonly"] = (AppUtils.UserInfo.IsJmOperator &&
                VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == iho["datafield"].ToString()) ? true : false;//如果是集团管理员登录，并且当前科目就是一个机构费用，那么不可修改机构名称
            ihotlFields.Add(iho);


            // A new HashObject is needed for each field because the list keeps a reference to the
            // object, so writing into the previous one would change the entry that was already
            // added.
            iho = new HashObject();
            iho["name"] = "Etype";
            iho["datafield"] = "etypeid";
            iho["displayfield"] = "efullname";
            iho["label"] = "经手　人：";
            iho["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            iho["mustinput"] = "1";
            ihotlFields.Add(iho);

            iho = new HashObject();
            iho["name"] = "Dtype";
            iho["datafield"] = "dtypeid";
            iho["displayfield"] = "dfullname";
            iho["label"] = "部　　门：";
            iho["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            iho["mustinput"] = "0";
            ihotlFields.Add(iho);

            iho = new HashObject();
            iho["name"] = "Btype";
            iho["datafield"] = "btypeid";
            iho["displayfield"] = "bfullname";
            iho["label"] = "往来单位：";
            iho["tag"] = "SELECTTYPE=65|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Each change set pairs a parent control id with the selecttype to send to this
            // control; the entry keyed "default" sets selecttype "1".
            IList alChangeSets = new List<IHashObject>();
            alChangeSets.Add(new HashObject(new string[] { 
                    "parentcontrolid",//要改变
                    "selecttype",//选择属性
                }, new object[] { 
                    "00004",//科目往来单位控件
                    "64",//供应商单位
                }));
            alChangeSets.Add(new HashObject(new string[] { 
                    "parentcontrolid",//要改变
                    "selecttype",//选择属性
                }, new object[] { 
                    "default",//清除
                    "1",//员工单位
                }));

            iho["changesetbyparentcontrolid"] = alChangeSets;//根据父控件的ID，要向不同的控件发送不同的设置信息

            iho["mustinput"] = "1";

            ihotlFields.Add(iho);
            // The header list is stored in the order the fields were added.
            _Service.Context["InfoHeadField"] = ihotlFields;
        }

        protected override void InitializeGrid()
        {
            IHashObjectList ihotlFields = new HashObjectList();
            IHashObject iho = new HashObject();

            // Only the two text columns (usercode and fullname) set a width of 100; the amount and
            // comment columns leave width unset.
            iho["type"] = "0";
            iho["datafield"] = "usercode";
            iho["label"] = "费用项目编号";
            iho["tag"] = "";
            iho["visible"] = "1";
            iho["readonly"] = "0";
            iho["mustinput"] = "1";
            iho["width"] = 100;
            ihotlFields.Add(iho);

            iho = new HashObject();
            iho["type"] = "0";
            iho["datafield"] = "fullname";
            iho["label"] = "记录该亏损的费用项目名称";
            iho["tag"] = "";
            iho["visible"] = "1";
            iho["readonly"] = "0";
            iho["mustinput"] = "1";
            iho["width"] = 100;
            ihotlFields.Add(iho);

            iho = new HashObject();
            iho["type"] = "2";
            iho["datafield"] = "total";
            iho["label"] = "增加金额";
            iho["tag"] = "";
            iho["visible"] = "1";
            iho["readonly"] = "0";
            iho["mustinput"] = "0";
            ihotlFields.Add(iho);

            iho = new HashObject();
            iho["type"] = "1";
            iho["datafield"] = "comment";
            iho["label"] = "备注";
            iho["tag"] = "";
            iho["visible"] = "1";
            iho["readonly"] = "0";
            iho["mustinput"] = "0";
            ihotlFields.Add(iho);

            // The grid columns are stored under a separate context key from the header fields, in
            // the order they were added.
            _Service.Context["InfoGridField"] = ihotlFields;
        }

    }
}
