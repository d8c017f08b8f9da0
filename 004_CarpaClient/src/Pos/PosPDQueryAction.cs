/*
 * Query page for stocktake preparation records: it checks the date range, then refreshes the grid
 * with a clone of the form data. A bill for the selected row is requested from the service, and
 * the integer result decides which message is shown; code -5 can trigger a second request with
 * MustDone set to 1 after the user confirms. Batch creation sends the grid's whole data source,
 * and Detail opens a detail page with the current form data.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;



using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    public class PosPDQueryAction : PageAction<PosPDQueryForm, PosPDQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Each failed check shows a message and, once the box closes, moves focus to the date
        /// picker that needs correcting. Equal start and end dates are accepted.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            { 
                MessageBox.Show("请正确设置开始日期！", new MessageBoxShowClosedHandler(() =>
                {
                    Form.startdate.Focus();
                }));
                return;
            }
            if (Form.enddate.Value == null)
            { 
                MessageBox.Show("请正确设置结束日期！", new MessageBoxShowClosedHandler(() =>
                {
                    Form.enddate.Focus();
                }));
                return;
            }

            if(Convert.ToDateTime(Form.startdate.Value.ToString()) >Convert.ToDateTime(Form.enddate.Value.ToString()))
            {   
                MessageBox.Show("开始日期不能大于结束日期！",new MessageBoxShowClosedHandler(()=>
                {
                    Form.startdate.Focus();
                }));
                return;
            }
            // The pager receives a clone of the saved form data, not the object returned by
            // SaveData.
            IHashObject condition = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(condition);
        }

        internal void CreatePDBill(object sender, EventArgs e)
        {
            // Nothing is sent for an empty grid, when no row is selected, or when the row's
            // "checkcode" is 0. The first request always passes MustDone 0.
            if (Form.grid.RecordCount == 0) return;
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
            if (Convert.ToInt32(rowData["checkcode"]) == 0) return;

            CreatePDBill(rowData, 0);
        }

        /// <summary>
        /// Result codes: -100 means a bill already exists, and -1 to -4 each show why no bill can
        /// be made. -5 asks whether to align the stocktake date with the preparation date, and
        /// choosing the first button ("是") repeats the call with MustDone 1. Any other value counts
        /// as success and refreshes the grid. Example: -5, then "是", then a second call with
        /// MustDone 1 returns 0, which shows the success message.
        /// </summary>
        private void CreatePDBill(IHashObject rowData, int MustDone)
        {
            Service.CreatPDBill(rowData, MustDone, new WebServiceSucceedEventHandler<int>(result =>
            {
                switch (result)
                {
                    #region
                    case -100:
                        MessageBox.Show("此单据已生成了盘点单，不能再次生成！");
                        return ;
                    case -5:
                        string conent = "当前盘点日期与盘点准备日期不一致，将修改盘点日期与盘点准备日期一致并继续生成盘点单？";

                        String[] btns = new String[] { "是", "否" };

                        MessageBox.Ask(conent, btns,
                        new MessageBoxAskClosedHandler(value =>
                        {
                            if (value == 0)
                            {
                                CreatePDBill(rowData, 1);
                            }
                        }
                        ));
                        return;
                    case -1:
                        MessageBox.Show("某商品在指定的盘点日期已经生成草稿，不能再盘点此商品！");
                        return;
                    case -2:
                        MessageBox.Show("没有盘点日期对应的盘点准备数据！不能保存盘点单！");
                        return;
                    case -3:
                        MessageBox.Show("当前仓库当前日期已经盘点结束，不能再盘点任何商品！");
                        return;
                    case -4:
                        MessageBox.Show("当前仓库没有盘点准备记录，不能生成盘点单！");
                        return;                        
                    default:
                        #endregion
                        MessageBox.Show("已经成功生成盘点单！");
                        Form.grid.Pager.Refresh();
                        return;
                }
            })
            );
        }
        internal void BatchCreate(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0) return;
            IList datasource = Form.grid.DataSource;
            if (datasource == null) return;
            // True shows the full-success message and false shows that some bills were not
            // generated. The grid is refreshed in both cases.
            Service.BatchCreate(datasource, new WebServiceSucceedEventHandler<bool>(result =>
            {
                if (result)
                {
                    MessageBox.Show("已经成功批量生成盘点单！");
                }
                else
                {   
                    MessageBox.Show("部分单据没有生成盘点单！");
                }
                Form.grid.Pager.Refresh();
                    
            }
                ));
        }
        internal void Detail(object sender, EventArgs e)
        {
            // The detail page gets a clone of the current form data as its parameters and opens as
            // an MDI page.
            PageAction messageTypeAction = new PosPDQueryDetailAction() { PageParams = Form.SaveData().Clone() };
            messageTypeAction.ExecuteMDI();
            return;
          
        }
        

        #region 构造函数
        public PosPDQueryAction(PosPDQueryForm form)
            : base(form)
        {
        }

        public PosPDQueryAction()
        {
        }
        #endregion

        #region 创建 Form Controller Service
        protected override PosPDQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosPDQueryForm>("Pos/PosPDQuery.gaml");
        }
        #endregion

        #region 方法
        #endregion
    }
}
