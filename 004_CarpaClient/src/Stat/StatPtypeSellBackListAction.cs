/*
 * Runs a paged statistics list of goods sales and returns, with its form loaded from
 * Stat/StatPtypeSellBackList.gaml. Initialize shows the startDate and endDate page parameters.
 * doInput opens a modal query form; on OK its data becomes the new page parameters, and the grid
 * reloads. doShowDetail and doShowLine open detail and line-chart pages for the selected row.
 * doRed switches between showing and hiding red-reversed bills. It keeps the button text, ckRed
 * and the pager's chkRed in step, and doShowLine reads ckRed.
 */
using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using System.Collections.Generic;
using CarpaServer.Stat.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 商品销货统计查询
    /// </summary>
    public class StatPtypeSellBackListAction : ReportBasePager<StatPtypeSellBackListForm, StatPtypeSellBackListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();       
            //输入后更新界面上的值
            this.Form.startdate.Text = base.PageParams["startDate"].ToString();

            this.Form.enddate.Text = base.PageParams["endDate"].ToString();
        }  //end
        /// <summary>
        /// 导出控制权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // These export and print rights are the Limit flags for the goods sales sum query.
            return CarpaClient.Limit.LIMIT_PTYPE_SALE_SUM_QUERY_EXPORT;
        }
        /// <summary>
        /// 打印控制权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_PTYPE_SALE_SUM_QUERY_PRINT;

        }
        /// <summary>
        /// 行提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // SetTipListTraveler fills the row tooltip from the sender grid and the event args.
            SetTipListTraveler traveler = new SetTipListTraveler();
            traveler.Set(sender, e);
        }
        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction));
            
            HashObject hash = new HashObject();
            // ktypeid and stypeid must be present in PageParams, because ToString is called on
            // them.
            hash["KTypeID"] = base.PageParams["ktypeid"].ToString();
            hash["Stypeid"] = base.PageParams["stypeid"].ToString();
            hash["notre"] = 1;
            hash["chkDx"] = 0;
            hash["chkPf"] = 0;
            hash["ShowBillType"]="0";

            hash["inputtype"] = base.PageParams["inputType"];
            hash["urltype"] = "sellback";//查看分组或商品统计明细

            //主界面的查询参数也包括在内 遍历复制进去
            base.PageParams.CopyTo(hash);
            action.PageParams = hash;
            // The traveler reads the parid and typeid fields of the selected row and opens the
            // detail action for it.
            DetailTwoTraveler traveler = new DetailTwoTraveler("parid", "typeid");
            traveler.ShowDetail(this.Form.grid, action, this.Form.Action);

        }
        /// <summary>
        /// 显示折线图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatPtypeSellBackLineAction));            
            // Passes the current red-bill toggle so that the chart follows the list.
            action.PageParams["chkRed"] = Form.ckRed.Value;               
            // The traveler takes the field names ptype, ptypeid and typeid, and the code "00000",
            // and builds the chart for the selected row.
            LineTwoTraveler traveler = new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000");
            traveler.ShowLine(this.Form.grid, action);

        }
        /// <summary>
        /// 输入详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            IHashObject reHash = new HashObject();
           
            // notre is set before this page's parameters are copied in.
            reHash["notre"] = 1;
            base.PageParams.CopyTo(reHash);//传参

            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatSellBackInputAction));
            action.PageParams = reHash;
            action.PageParams["ntype"] = "1";
            action.PageParams["flag"] = "p";
            action.PageParams["inputType"] = "P";           
            // PageParams was replaced before the ntype, flag and inputType values were set, so
            // they are kept in the new parameter set.
            action.ExecuteModal();
            // On OK, the query form's data becomes this page's new query.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject dicHash = action.Form.SaveData();


                // An empty ptypeid sets both parid and ptypeid to "00000". Otherwise parid copies
                // ptypeid, so "00012" gives parid "00012".
                if (dicHash["ptypeid"].ToString() == "")
                {
                    dicHash["parid"] = "00000";
                    dicHash["ptypeid"] = "00000";
                }
                else
                {
                    dicHash["parid"] = dicHash["ptypeid"].ToString();
                }

            
                this.Form.startdate.Text = dicHash["startDate"].ToString();
                this.Form.enddate.Text = dicHash["endDate"].ToString();
                // Copied into PageParams so that later doShowDetail and doInput calls use the new
                // range and goods.
                dicHash.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(dicHash, null, null, this.Form.grid);
            };
        }
        /// <summary>
        /// 显示红冲单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRed(object sender, EventArgs e)
        {
            int vis = 0;
            
            // Reads chkRed from the pager's current query to decide which way to switch.
            IHashObject hash = this.Form.grid.Pager.QueryParams;
            IHashObject reHash = new HashObject();

            vis = hash.GetValue<int>("chkRed");

            // chkRed 1 means red bills are shown, so this press hides them. Any other value shows
            // them. reHash holds only chkRed when it is passed to Pager.Refresh.
            if (vis == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                reHash["chkRed"]=0;
                // ckRed follows the toggle on both branches, and doShowLine reads this value.
                Form.ckRed.Value = 0;                
                this.Form.grid.Pager.Refresh(reHash);
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                Form.ckRed.Value = 1;
 
                reHash["chkRed"]=1;               
                this.Form.grid.Pager.Refresh(reHash);
            }

        }
        #region 构造

        public StatPtypeSellBackListAction(StatPtypeSellBackListForm form)
            :   base(form)
        {

        }

        public StatPtypeSellBackListAction()
            : base()
        {
        } protected override StatPtypeSellBackListForm CreateForm()
        {
            // The layout file supplies the grid, date boxes, ckRed and btnRed used above.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StatPtypeSellBackListForm>("Stat/StatPtypeSellBackList.gaml");
        }
        #endregion
    }
}
