/*
 * Shows one of three grids about service-project counts on membership cards, picked by the
 * "qrytype" page parameter: a per-card summary ("VipProjQry"), a usage detail
 * ("VipProjUsedDetail") and a project detail ("VipProjDetail"). AppendGridColumns and InitPage
 * both branch on that same value to pick the grid configuration, the column set, the title and the
 * header labels. In summary mode, the bottom buttons either open a condition dialog, whose result
 * is copied into PageParams before the grid refreshes, or open a new instance of this page in a
 * detail mode. That new instance gets the selected row's card and project values as its page
 * parameters. Labels built in InitPage are later found by name in UpdateLable, so the names used
 * in both places must match.
 */
using CarpaServer.Other.VIPProj.Proxy;
namespace CarpaClient.Other.VIPProj
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Report;
    using CarpaServer.Common.Proxy;
    using CarpaClient.Common;

    /// <summary>
    /// The type argument ties this page to VIPProjReportServiceProxy; the column fields and page
    /// parameters below are what the page exchanges with it.
    /// </summary>
    public class VIPProjReport : ReportPage<VIPProjReportServiceProxy>
    {
        #region Limit 权限

        /// <summary>
        /// Paired with LimitType below, which marks this value as a menu-level limit.
        /// </summary>
        public override int Limit()
        {
            return 543;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Menu;
        }
        #endregion

        /// <summary>
        /// Fixed help topic name, the same in all three modes.
        /// </summary>
        public override string HelpFileName()
        {
            return "服务项目管理";
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Each known qrytype sets Grid.ConfigID before building its columns. A missing or unknown
        /// qrytype reads as an empty string and matches no case, so an empty column list comes back
        /// and ConfigID is left as it was.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            var columns = new List<Galbenia.Windows.Controls.Column>();
            // Example: qrytype "VipProjDetail" sets ConfigID 1425 and returns the ten columns of
            // VipProjDetailColumn.
            switch (Form.PageParams.GetValue<string>("qrytype", string.Empty))
            {
                case "VipProjQry":
                    MainForm.Grid.ConfigID = 1421;
                    columns = AddVipProjQryColumn();
                    break;
                case "VipProjUsedDetail":
                    MainForm.Grid.ConfigID = 1424;
                    columns = VipProjUsedDetailColumn();
                    break;
                case "VipProjDetail":
                    MainForm.Grid.ConfigID = 1425;
                    columns = VipProjDetailColumn();
                    break;
            }
            return columns;
        }

        /// <summary>
        /// Summary columns, one set of counts per card and project. The detail buttons read
        /// vipcardid, cardtypename, cardno, holdername, holdertel and ptypeid values from the
        /// selected row of this grid, so the handlers depend on these fields being present.
        /// </summary>
        public List<Galbenia.Windows.Controls.Column> AddVipProjQryColumn()
        {
            return new List<Galbenia.Windows.Controls.Column>
            {
                HHColumn.TextColumn("VipCardID", "vipcardid", false, true),
                HHColumn.TextColumn("CardTypeName", "cardtypename", false, true),
                HHColumn.TextColumn("会员卡号", "cardno", true, true),
                HHColumn.TextColumn("持卡人", "holdername", true, true), 
                HHColumn.TextColumn("电话号码", "holdertel", true, true),
                HHColumn.PtypeColumn("pusercode,pfullname,unit1", "项目编号,项目全名,基本单位", "ptypeid", true, true),
                HHColumn.QtyColumn("期初次数", "inicount", true, true),
                HHColumn.QtyColumn("充值次数", "projcount", true, true),
                HHColumn.QtyColumn("消费次数", "usedcount", true, true),
                HHColumn.QtyColumn("失效次数", "losecount", true, true),
                HHColumn.ExpressionNumberColumn("剩余次数", "rmcountEx", "inicount+projcount-usedcount-losecount",DitDefInfo.DitTotal,"typename",true,true)
            };
        }

        /// <summary>
        /// Same count columns as the summary without the card-holder fields, plus a start date, an
        /// end date and a memo.
        /// </summary>
        public List<Galbenia.Windows.Controls.Column> VipProjDetailColumn()
        {
            return new List<Galbenia.Windows.Controls.Column>
            {             
                HHColumn.TextColumn("VipCardID", "vipcardid", false, true),
                HHColumn.PtypeColumn("pusercode,pfullname,unit1", "项目编号,项目全名,基本单位", "ptypeid", true, true),
                HHColumn.QtyColumn("期初次数", "inicount", true, true),
                HHColumn.QtyColumn("充值次数", "projcount", true, true),
                HHColumn.QtyColumn("消费次数", "usedcount", true, true),
                HHColumn.QtyColumn("失效次数", "losecount", true, true),
               HHColumn.ExpressionNumberColumn("剩余次数", "rmcountEx", "inicount+projcount-usedcount-losecount",DitDefInfo.DitTotal,"typename",true,true),
                HHColumn.DateColumn("开始日期","begindate",true,true),
                HHColumn.DateColumn("结束日期","enddate",true,true),
                HHColumn.MemoColumn("备注", "dealexpir_c", true, true)
            };
        }

        /// <summary>
        /// Lists dated entries with recharge and consumed counts and a comment; there are no
        /// opening, lost or remaining columns here.
        /// </summary>
        public List<Galbenia.Windows.Controls.Column> VipProjUsedDetailColumn()
        {
            return new List<Galbenia.Windows.Controls.Column>
            {
                HHColumn.TextColumn("VipCardID", "vipcardid", false, true),
                HHColumn.DateColumn("日期","date",true,true),
                HHColumn.PtypeColumn("pusercode,pfullname,unit1", "项目编号,项目全名,基本单位", "ptypeid", true, true),
                HHColumn.QtyColumn("充值次数", "projcount", true, true),
                HHColumn.QtyColumn("消费次数", "usedcount", true, true),
                HHColumn.MemoColumn("备注","dly_Comment",true,true)
            };
        }

  
        
        /// <summary>
        /// Sets the title and adds header labels that depend on the mode. The summary shows card
        /// number, holder, phone and project, while the detail modes show card number, card type,
        /// holder and project. Each label's Name is the key UpdateLable uses to find it again.
        /// </summary>
        protected override void InitPage()
        {
            switch (Form.PageParams.GetValue<string>("qrytype", string.Empty))
            {
                case "VipProjQry":
                    MainForm.Title = "服务项目查询";
                    MainForm.PageTitle.Text = "服务项目查询";
                    break;
                case "VipProjUsedDetail":
                    MainForm.Title = "服务项目消费明细";
                    MainForm.PageTitle.Text = "服务项目消费明细";
                    break;
                case "VipProjDetail":
                   MainForm.Title = "服务项目明细";
                   MainForm.PageTitle.Text = "服务项目明细";
                   break;
            }

            // The base-info tree is hidden in every mode.
            MainForm.BaseInfoTreeView.IsVisible = false;
            // In detail pages this text comes from the "cardno" parameter set by the button
            // handlers.
            var cardNo = new TextLabel
            {
                Label = "卡号:",
                Width = 200,
                Name = "cardNo",
                Text = PageParams.GetValue<string>("cardno")
            };
            MainForm.Controls.Add(cardNo);
            MainForm.SecondLeft.Items.Add(cardNo);

            // The card-type label exists only in detail modes. It shows the card type name, which
            // the handlers store under the "cardtypeid" key.
            if (Form.PageParams.GetValue<string>("qrytype", string.Empty) !="VipProjQry")
            {
                var cardTypeId = new TextLabel
                {
                    Label = "卡类型:",
                    Width = 200,
                    Name = "cardtypeid",
                    Text = PageParams.GetValue<string>("cardtypeid")
                };
                MainForm.Controls.Add(cardTypeId);
                MainForm.SecondLeft.Items.Add(cardTypeId);
            }

            var holderName = new TextLabel
            {
                Label = "持卡人:",
                Width = 200,
                Name = "holderName",
                Text = PageParams.GetValue<string>("holdername")
            };
            MainForm.Controls.Add(holderName);
            MainForm.SecondLeft.Items.Add(holderName);


            // The phone label exists only in the summary, which is why UpdateLable touches "phone"
            // only in that mode.
            if (Form.PageParams.GetValue<string>("qrytype", string.Empty) == "VipProjQry")
            {
                var phone = new TextLabel
                {
                    Label = "电话:",
                    Width = 200,
                    Name = "phone",
                    Text = PageParams.GetValue<string>("phone")
                };
                MainForm.Controls.Add(phone);
                MainForm.SecondLeft.Items.Add(phone);
            }

            var pfullname = new TextLabel
            {
                Label = "服务项目:",
                Width = 200,
                Name = "pfullname",
                Text = PageParams.GetValue<string>("pfullname")
            };
            MainForm.Controls.Add(pfullname);
            MainForm.SecondLeft.Items.Add(pfullname);

            // Action buttons appear only in the summary; the detail pages they open use the other
            // two modes and get no buttons.
            if (Form.PageParams.GetValue<string>("qrytype", string.Empty) == "VipProjQry")
            {
                var addButton = new GraspControls.GraspButton
                {
                    Text = "查询条件",
                    Name = "addButton"
                };
                addButton.Click += new System.EventHandler(CondButtonClick);
                MainForm.Controls.Add(addButton);
                MainForm.BottomLeft.Items.Add(addButton);

                var useDetailButton = new GraspControls.GraspButton
                {
                    Text = "消费明细",
                    Name = "useDetailButton"
                };
                useDetailButton.Click += new System.EventHandler(useDetailButton_Click);
                MainForm.Controls.Add(useDetailButton);
                MainForm.BottomLeft.Items.Add(useDetailButton);

                var projDetailButton = new GraspControls.GraspButton
                {
                    Text = "服务项目明细",
                    Name = "projDetailButton"
                };
                projDetailButton.Click += new System.EventHandler(projDetailButton_Click);
                MainForm.Controls.Add(projDetailButton);
                MainForm.BottomLeft.Items.Add(projDetailButton);
            }       
            // Grid options are switched off once the grid raises Loaded, through DoLoaded.
            MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
        }

        /// <summary>
        /// Opens a new MDI page in "VipProjDetail" mode for the selected row and does nothing when
        /// no row is selected. "id" carries the card ID and "mid" the project ID. cardno,
        /// holdername, phone, pfullname and cardtypeid are the values the new page's InitPage shows
        /// in its labels.
        /// </summary>
        private void projDetailButton_Click(object sender, System.EventArgs e)
        {
            var drvData = MainForm.Grid.SelectedRowData;
            if (drvData == null || drvData.Count == 0) { return; }
            var pageParams = new HashObject();
            pageParams["qrytype"] = "VipProjDetail";
            pageParams["id"] = drvData.GetValue<string>("vipcardid");      //会员卡ID
            pageParams["mid"] = drvData.GetValue<string>("ptypeid");      
            pageParams["cardno"] = drvData.GetValue<string>("cardno");      
            pageParams["holdername"] = drvData.GetValue<string>("holdername");
            pageParams["phone"] = drvData.GetValue<string>("holdertel");
            pageParams["pfullname"] = drvData.GetValue<string>("ptypeid_pfullname");
            pageParams["cardtypeid"] = drvData.GetValue<string>("cardtypename");
            pageParams["userid"] = UserInfo.UserID;
            var page = new VIPProjReport { PageParams = pageParams };
            page.ExecuteMDI();
        }

        /// <summary>
        /// Same as projDetailButton_Click except for qrytype "VipProjUsedDetail". The page object
        /// is created first, but PageParams is still assigned before ExecuteMDI.
        /// </summary>
        private void useDetailButton_Click(object sender, System.EventArgs e)
        {
            var drvData = MainForm.Grid.SelectedRowData;
            if (drvData == null || drvData.Count == 0) { return; }
            var pageParams = new HashObject();
            var page = new VIPProjReport();
            pageParams["qrytype"] = "VipProjUsedDetail";
            pageParams["id"] = drvData.GetValue<string>("vipcardid");      //会员卡ID
            pageParams["mid"] = drvData.GetValue<string>("ptypeid");  //项目ID 
            pageParams["cardno"] = drvData.GetValue<string>("cardno");      
            pageParams["holdername"] = drvData.GetValue<string>("holdername");
            pageParams["phone"] = drvData.GetValue<string>("holdertel");
            pageParams["pfullname"] = drvData.GetValue<string>("ptypeid_pfullname");
            pageParams["cardtypeid"] = drvData.GetValue<string>("cardtypename");
            pageParams["userid"] =UserInfo.UserID;   
            page.PageParams = pageParams;
            page.ExecuteMDI();
        }
        /// <summary>
        /// Runs on each Loaded event of the grid and turns off distributing, grouping and
        /// collapsing.
        /// </summary>
        public void DoLoaded(object sender, System.EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;      
        }

        /// <summary>
        /// Opens the condition dialog modally and attaches an Ok handler to its form. Inside the
        /// handler, the dialog's result is copied into PageParams first, so the new values are
        /// already there when the grid refresh and the label update run.
        /// </summary>
        internal void CondButtonClick(object sender, System.EventArgs e)
        {
            var actionCond = new VipProjCondAction();
            actionCond.ExecuteModal();
            actionCond.Form.Ok += (sender1, e1) =>
            {
                actionCond.result.CopyTo( PageParams );
                ReportCommon.RefreshGridData(MainForm.Grid);
                UpdateLable();
            };
        }

        /// <summary>
        /// Refreshes the header labels from PageParams after a condition change, using fallback
        /// text when a key is missing. The phone/card-type branch mirrors InitPage's mode check, so
        /// FindControl looks only for a label that was actually created in that mode.
        /// </summary>
        private void UpdateLable()
        {
            // Example: with no "cardno" parameter, the card label shows "全部会员卡" instead of a card
            // number.
            MainForm.FindControl<TextLabel>("cardNo").Text = PageParams.GetValue<string>("cardno","全部会员卡");
            MainForm.FindControl<TextLabel>("holderName").Text = PageParams.GetValue<string>("holdername", "全部会员");
           
            if (Form.PageParams.GetValue<string>("qrytype", string.Empty) == "VipProjQry")
            {
                MainForm.FindControl<TextLabel>("phone").Text = PageParams.GetValue<string>("phone", "");                  
            }
            else
            {
                 MainForm.FindControl<TextLabel>("cardtypeid").Text = PageParams.GetValue<string>("cardtypeid", "");
            }
            // A missing "pfullname" shows "全部项目", meaning no single project is filtered.
            MainForm.FindControl<TextLabel>("pfullname").Text = PageParams.GetValue<string>("pfullname", "全部项目");                  
        }
    }
}
