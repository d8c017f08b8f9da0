/*
 * Defines several report and query menu entries. Most of them open a modal condition dialog and,
 * on Ok, open the matching report page in MDI with the dialog's values plus a few fixed keys.
 * TBuyPlan_Ptype fetches a default ktype from BuyPlanPtypeServiceProxy and fills it in before
 * showing its dialog. The three TStatLendBrrow classes share one InputBasePageAction pattern and
 * copy mode from ExecuteParam, while TRationQuery and TRationDetailStat differ only in the keys
 * they add on Ok. TGoodsPtypeQuery, TQueryLendBrrow and TZhangWaiKuCun open their pages directly,
 * without a dialog.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Tc;
using CarpaClient.Report.ReportPage;
using CarpaServer.Report.Proxy;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// CreateMenu TBuyPlan_Ptype 采购计划报表
    /// </summary>
    class TBuyPlan_Ptype : BaseMenu
    {
        /// <summary>
        /// Builds the purchase plan condition dialog, fills in a default ktype when the server
        /// returns one, and on Ok hands the dialog's PageParams to BuyPlanPtype.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new BuyPlanPtypeCondAction();
            // The selector mode is cloned before isgift is added and size is removed, so both
            // changes are made on the clone rather than on the object FindSelector returned.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();  //选定ptype的模式为palltypemode
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.isgift);
            action.Form.Ptype.Mode.Units.Remove(SelectorUnit.size);
            HashObject data = new HashObject();
            data["operatorid"] = UserInfo.UserID; //取操作员代码参数
            data["isstop"] = 0;
            BuyPlanPtypeServiceProxy proxy = new BuyPlanPtypeServiceProxy();
            // operatorid and isstop are sent to the server to look up the default ktype. A null or
            // empty result leaves the Ktype selector unchanged.
            string strKtype = proxy.GetVchDefaultBillKtype(data);
            if (!string.IsNullOrEmpty(strKtype))
            {
                ReportCommon.SetSelectorEditName(action.Form.Ktype, strKtype, "k");
            }
            action.Form.Ok += delegate(object sender, CancelEventArgs e)
            {
                var report = new BuyPlanPtype();
                // The report receives the condition dialog's own PageParams rather than a separate
                // result object.
                report.PageParams = action.PageParams;
                report.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// CreateMenu TGoodsPtypeQuery 购销存报表
    /// </summary>
    class TGoodsPtypeQuery : BaseMenu
    {
        /// <summary>
        /// Opens GoodsPtypeQuery directly, without a modal condition dialog.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new GoodsPtypeQueryAction();
            action.ExecuteMDI();
             
        }

    }

    /// <summary>
    /// CreateMenu TStatLendBrrow_Ptype 借还货单
    /// </summary>
    class TStatLendBrrow_Ptype : BaseMenu
    {
        /// <summary>
        /// Collects ptype, etype and ktype conditions. Lable lists the units shown as default
        /// labels, and it includes date12, which is not in Units.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new InputBasePageAction();
            var _InputMode = new InputMode();
            _InputMode.DataMode = InputDataMode.query;

            _InputMode.Units.Add(InputUnit.ptype);
            _InputMode.Units.Add(InputUnit.etype); //经手人
            _InputMode.Units.Add(InputUnit.ktype);
            //默认标签
            _InputMode.Lable.Add(InputUnit.date12);
            _InputMode.Lable.Add(InputUnit.ptype);
            _InputMode.Lable.Add(InputUnit.etype);
            _InputMode.Lable.Add(InputUnit.ktype);
            action.PageParams["mode"] = _InputMode;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        IHashObject returnRowData = action.result;
                        StatLendBrrowPtype action1 = new StatLendBrrowPtype();
                        // flag is forced to 0 and mode is copied unchanged from ExecuteParam.
                        // Unlike TGoodsPrePriceManagement, no default mode is applied here.
                        returnRowData["flag"] = 0; //默认下级商品
                        returnRowData["mode"] = ExecuteParam.GetValue<string>("mode");      // 这步很关键
                        action1.PageParams = returnRowData;
                        action1.ExecuteMDI();
                    };
            action.ExecuteModal();
        }
    }

    class TStatLendBrrowBack_Ptype : BaseMenu
    {
        /// <summary>
        /// Same flow as TStatLendBrrow_Ptype, but it opens StatLendBrrowBackPtype.
        /// </summary>
        public override void ExecuteCreatPage()
        {
           
            var action = new InputBasePageAction();
            var _InputMode = new InputMode();
            _InputMode.DataMode = InputDataMode.query;

            _InputMode.Units.Add(InputUnit.ptype);
            _InputMode.Units.Add(InputUnit.etype); //经手人
            _InputMode.Units.Add(InputUnit.ktype);
            //默认标签
            _InputMode.Lable.Add(InputUnit.date12);
            _InputMode.Lable.Add(InputUnit.ptype);
            _InputMode.Lable.Add(InputUnit.etype);
            _InputMode.Lable.Add(InputUnit.ktype);
            action.PageParams["mode"] = _InputMode;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        IHashObject returnRowData = action.result;
                        StatLendBrrowBackPtype action1 = new StatLendBrrowBackPtype();
                        returnRowData["flag"] = 0;
                        returnRowData["mode"] = ExecuteParam.GetValue<string>("mode");    // 这步很关键
                        action1.PageParams = returnRowData;
                        action1.ExecuteMDI();
                    };
            action.ExecuteModal();
        }

    }

    class TStatLendBrrowSale_Ptype : BaseMenu
    {
        /// <summary>
        /// Same flow again, but without a ktype input or label, and it opens
        /// StatLendBrrowSalePtype.
        /// </summary>
        public override void ExecuteCreatPage()
        {
             var action = new InputBasePageAction();
            var _InputMode = new InputMode();
            _InputMode.DataMode = InputDataMode.query;

            _InputMode.Units.Add(InputUnit.ptype);
            _InputMode.Units.Add(InputUnit.etype);
            //默认标签
            _InputMode.Lable.Add(InputUnit.date12);
            _InputMode.Lable.Add(InputUnit.ptype);
            _InputMode.Lable.Add(InputUnit.etype);
   
            action.PageParams["mode"] = _InputMode;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        IHashObject returnRowData = action.result;
                        StatLendBrrowSalePtype action1 = new StatLendBrrowSalePtype();
                        returnRowData["flag"] = 0;//默认下级商品
                        returnRowData["mode"] = ExecuteParam.GetValue<string>("mode");  // 这步很关键
                        action1.PageParams = returnRowData;
                        action1.ExecuteMDI();
                    };
            action.ExecuteModal();
        }
    }

    class TQueryLendBrrow : BaseMenu
    {
        /// <summary>
        /// Opens QueryLendBrrow directly, passing only the flag string taken from ExecuteParam.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var returnRowData = new HashObject();
            var OperLogAction = new QueryLendBrrow();
            returnRowData["flag"] = ExecuteParam.GetValue<string>("flag");
            OperLogAction.PageParams = returnRowData;
            OperLogAction.ExecuteMDI();
        }
    }

    /// <summary>
    /// CreateMenu TZhangWaiKuCun 掌卫库存岗位
    /// </summary>
    class TZhangWaiKuCun : BaseMenu
    {
        /// <summary>
        /// Opens ZhangWaiKuCun directly, without a condition dialog.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new ZhangWaiKuCun();
            action.ExecuteMDI();
        }
    }

    /// <summary>
    /// CreateMenu TRationQuery 配货单查询
    /// </summary>
    class TRationQuery : BaseMenu
    {
        /// <summary>
        /// The two warehouse labels are set on the form before the dialog opens. The Ptype selector
        /// mode is resolved from the form's own TypeName and ModeName and then gains the isgift
        /// unit.
        /// </summary>
        public override void ExecuteCreatPage()
        {

            var action = new InputBasePageAction();
            action.Form.Ktype.Label = "配送仓库";
            action.Form.Ktype2.Label = "要货仓库";
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);//这里加上ModeName
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.isgift);
            var _InputMode = new InputMode();
            _InputMode.DataMode = InputDataMode.query;
            _InputMode.Units.Add(InputUnit.date1);
            _InputMode.Units.Add(InputUnit.ktype);
            _InputMode.Units.Add(InputUnit.ktype2); // 这步很关键
            //默认标签
            _InputMode.Lable.Add(InputUnit.date12);
            _InputMode.Lable.Add(InputUnit.date1);
            _InputMode.Lable.Add(InputUnit.ktype);
            _InputMode.Lable.Add(InputUnit.ktype2);
            action.PageParams["mode"] = _InputMode;
            // The query page receives the dialog result plus mode "query", the current user as
            // operator, and flag 0.
            action.Form.Ok += (sender1, e1) =>
                              {
                                    IHashObject returnRowData = action.result;
                                    RationQuery action1 = new RationQuery();
                                    action1.PageParams = returnRowData;
                                    action1.PageParams["mode"] = "query";
                                    action1.PageParams["operator"] = UserInfo.UserID;
                                    action1.PageParams["flag"] = 0;
                                    action1.ExecuteMDI();
                              };
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// CreateMenu TRationDetailStat 配货明细统计
    /// </summary>
    class TRationDetailStat : BaseMenu
    {
        /// <summary>
        /// Builds the same dialog as TRationQuery; only the keys added on Ok differ.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new InputBasePageAction();
            action.Form.Ktype.Label = "配送仓库";
            action.Form.Ktype2.Label = "要货仓库";
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);//这里加上 ModeName
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.isgift);
            var _InputMode = new InputMode();
            _InputMode.DataMode = InputDataMode.query;
            _InputMode.Units.Add(InputUnit.date1);
            _InputMode.Units.Add(InputUnit.ktype);
            _InputMode.Units.Add(InputUnit.ktype2); // 这步很关键

            //默认标签
            _InputMode.Lable.Add(InputUnit.date12);
            _InputMode.Lable.Add(InputUnit.date1);
            _InputMode.Lable.Add(InputUnit.ktype);
            _InputMode.Lable.Add(InputUnit.ktype2);
            action.PageParams["mode"] = _InputMode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject returnRowData = action.result;
                RationDetailStat action1 = new RationDetailStat();
                action1.PageParams = returnRowData;
                // The "stat" mode and the extra sztypeid key are what set this page's params apart
                // from those of TRationQuery.
                action1.PageParams["mode"] = "stat";
                action1.PageParams["operator"] = UserInfo.UserID;
                action1.PageParams["flag"] = 0;
                action1.PageParams["sztypeid"] = "00000";  //规格
                action1.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
