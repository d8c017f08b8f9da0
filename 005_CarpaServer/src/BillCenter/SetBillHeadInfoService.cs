/*
 * Prepares the dialog that sets the header of merged bills. Initialize first fills the context
 * with default labels, selector tag strings, visibility flags and bound data and display fields.
 * These cover two branch/stock pairs, a unit, a handler and a third branch. The integer Mode page
 * parameter then overrides some of these for each bill type and picks the title. Finally each id
 * in PageParams is resolved to a full name through AppUtils.GetBaseFullName, and PageParams is
 * handed to the page as info.
 */
using System;
using Galbenia.Web.Ajax;

namespace CarpaServer.BillCenter
{
    public class SetBillHeadInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            var IsJmOp = AppUtils.UserInfo.IsJmOperator;
            // Both branch selectors are locked for IsJmOperator; mode 221 unlocks the first one
            // and mode 223 unlocks the second.
            Context["BranchIsEnabled1"] = !IsJmOp;
            Context["BranchIsEnabled2"] = !IsJmOp;
            Context["BtypeIsVisible"] = false;
            Context["Branch2IsVisible"] = true;
            Context["Branch1Label"] = "机      构";
            Context["Ktype1Label"] = "收货仓库";
            Context["BtypeLabel"] = "供货单位";
            Context["EtypeLabel"] = "经 手  人";
            Context["Branch2Label"] = "发货机构";
            Context["Ktype2Label"] = "收货仓库";
            // Tag strings are pipe-separated KEY=VALUE pairs passed to the page as they are.
            Context["Branch1Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype,sBtype,Employee";
            Context["Ktype1Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";
            Context["EtypeTag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1|bdisplaystop=0";
            Context["BtypeTag"] = "SELECTTYPE=1|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";
            Context["Branch2Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
            Context["Ktype2Tag"] = "SELECTTYPE=31|ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1";
            
            // By default the first branch/stock pair binds to ctypeid2/ktypeid2 and the second to
            // ctypeid/ktypeid; modes 7 and 8 swap them.
            Context["Branch1DataField"] = "ctypeid2";
            Context["Ktype1DataField"] = "ktypeid2";
            Context["Branch2DataField"] = "ctypeid";
            Context["Ktype2DataField"] = "ktypeid";
            Context["Branch1DisplayField"] = "cfullname2";
            Context["Ktype1DisplayField"] = "kfullname2";
            Context["Branch2DisplayField"] = "cfullname";
            Context["Ktype2DisplayField"] = "kfullname";
            Context["Branch3IsVisible"] = false;
            Context["Branch3Label"] = "结算机构";
            Context["Branch3Tag"] = "SELECTTYPE=15|ISQUICKQUERY=1";
            Context["Branch3DataField"] = "ctypeid3";
            Context["Branch3DisplayField"] = "cfullname3";

            string sTitle = "单据";
            // Convert.ToInt32 turns a null Mode into 0, which falls to default, and throws on
            // non-numeric text. Mode 222 and unlisted values keep every default, so the title
            // becomes "设置合并后的单据信息".
            switch (Convert.ToInt32(PageParams["Mode"]))
            {
                case 7:
                    sTitle = "采购订单";
                    Context["BtypeIsVisible"] = true;
                    Context["Branch2IsVisible"] = false;
                    Context["Branch1DataField"] = "ctypeid";
                    Context["Ktype1DataField"] = "ktypeid";
                    Context["Branch2DataField"] = "ctypeid2";
                    Context["Ktype2DataField"] = "ktypeid2";
                    Context["Branch1DisplayField"] = "cfullname";
                    Context["Ktype1DisplayField"] = "kfullname";
                    Context["Branch2DisplayField"] = "cfullname2";
                    Context["Ktype2DisplayField"] = "kfullname2";
                    Context["Branch3IsVisible"] = true;
                    break;
                case 8:
                    sTitle = "销售订单";
                    Context["BtypeIsVisible"] = true;
                    Context["Branch2IsVisible"] = false;
                    Context["Ktype1Label"] = "发货仓库";
                    Context["BtypeLabel"] = "客      户";
                    Context["Branch1Tag"] = "SELECTTYPE=19|ISQUICKQUERY=1|CLEARCONTROL=sKtype,sBtype,Employee";
                    // The unit selector type depends on ctypeid. An empty value gives
                    // SELECTTYPE=34, a value whose first five characters are "00001" gives 2, and
                    // anything else gives 32. The Substring call needs at least five characters.
                    Context["BtypeTag"] = PageParams["ctypeid"].ToString() != "" ?
                        ((PageParams["ctypeid"].ToString().Substring(0,5) == "00001") ?
                        "SELECTTYPE=2|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1" :
                        "SELECTTYPE=32|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1") :
                        "SELECTTYPE=34|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";

                    Context["Branch1DataField"] = "ctypeid";
                    Context["Ktype1DataField"] = "ktypeid";
                    Context["Branch2DataField"] = "ctypeid2";
                    Context["Ktype2DataField"] = "ktypeid2";
                    Context["Branch1DisplayField"] = "cfullname";
                    Context["Ktype1DisplayField"] = "kfullname";
                    Context["Branch2DisplayField"] = "cfullname2";
                    Context["Ktype2DisplayField"] = "kfullname2";
                    break;
                case 211:
                    sTitle = "配货申请单";
                    Context["Branch1Label"] = "发货机构";
                    Context["Ktype1Label"] = "发货仓库";
                    Context["Branch2Label"] = "申请机构";
                    break;
                case 221:
                    sTitle = "加盟商配货订单";
                    // Besides unlocking the first branch, mode 221 ties the handler selector to
                    // Branch2 instead of Branch.
                    Context["BranchIsEnabled1"] = true;
                    Context["Branch1Label"] = "发货机构";
                    Context["Ktype1Label"] = "发货仓库";
                    Context["Branch2Label"] = "订货机构";
                    Context["Branch1Tag"] = "SELECTTYPE=3|ISQUICKQUERY=1|CLEARCONTROL=sKtype,sBtype,Employee";
                    Context["Branch2Tag"] = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=sKtype2,Employee";
                    Context["EtypeTag"] = "ISQUICKQUERY=1|PARENTCONTROL=Branch2|ISMUSTPARENT=1|bdisplaystop=0";
                    break;
                case 223:
                    sTitle = "加盟商退货申请单";
                    Context["BranchIsEnabled2"] = true;
                    Context["Branch1Label"] = "退货机构";
                    Context["Ktype1Label"] = "退货仓库";
                    Context["Branch2Label"] = "收货机构";
                    Context["Branch1Tag"] = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=sKtype,sBtype,Employee";
                    Context["Branch2Tag"] = "SELECTTYPE=3|ISQUICKQUERY=1|CLEARCONTROL=sKtype2";
                    break;
                case 222:
                    break;
                default:
                    break;
            }
            // For example, Mode 8 gives "设置合并后的销售订单信息".
            Context["title"] = "设置合并后的" + sTitle + "信息";

            // Names are looked up for every id in every mode, so ctypeid, ktypeid, ctypeid2,
            // ktypeid2, etypeid, btypeid and ctypeid3 all need non-null values for ToString.
            PageParams["cfullname"] = AppUtils.GetBaseFullName("branch", PageParams["ctypeid"].ToString());
            PageParams["kfullname"] = AppUtils.GetBaseFullName("stock", PageParams["ktypeid"].ToString());
            PageParams["cfullname2"] = AppUtils.GetBaseFullName("branch", PageParams["ctypeid2"].ToString());
            PageParams["kfullname2"] = AppUtils.GetBaseFullName("stock", PageParams["ktypeid2"].ToString());
            PageParams["efullname"] = AppUtils.GetBaseFullName("employee", PageParams["etypeid"].ToString());
            PageParams["bfullname"] = AppUtils.GetBaseFullName("btype", PageParams["btypeid"].ToString());
            PageParams["cfullname3"] = AppUtils.GetBaseFullName("branch", PageParams["ctypeid3"].ToString());
            // PageParams itself, now holding both ids and full names, becomes the page's info
            // object.
            Context["info"] = PageParams;  
        }
    }
}
