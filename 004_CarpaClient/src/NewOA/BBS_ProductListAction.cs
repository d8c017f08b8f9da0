/*
 * Drives the product posting list page: it loads the list form from a GAML layout and wires button
 * handlers that open child actions as modal windows and refresh the list afterwards. doSel passes
 * a clone of the page parameters to a search action, and when that form closes it copies that
 * action's parameters back and refreshes. doAdd and doModify open the same edit action, in "ins"
 * or "ser" mode, and refresh the grid pager on Ok or on close. doModify first asks the service to
 * add a click count, and doDel deletes the selected row after the user confirms.
 */
using System;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 产品功能说明…… 获取发布区数据并展出
    /// </summary>
    public class BBS_ProductListAction : PageAction<BBS_ProductListForm, BBS_ProductListServiceProxy>
    {
        public BBS_ProductListAction(BBS_ProductListForm form)
            : base(form)
        {
        }
        public BBS_ProductListAction() { }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 训转搜索窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSel(object sender, EventArgs e)
        {
            var frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_ProductSearchAction));
            // Cloning keeps the search form's edits from touching this list's parameters until the
            // search form closes.
            frmAction.PageParams = Form.PageParams.Clone();//传递参数,得到信息传递给BBS_ProductSearchAction类
            //搜索窗体关闭时取回查询参数并刷新列表
            frmAction.Form.Closed += (sender1, e1) =>
            {
                // The parameters are cloned again so the list does not share the search action's
                // parameter object.
                Form.PageParams = frmAction.PageParams.Clone();
                Form.Refresh();
            };
            // The Closed handler is attached before ExecuteModal, so the refresh is in place
            // before the form can close.
            frmAction.ExecuteModal();

        } /// <summary>
        /// 重写createform方法,从gaml文件加载列表窗体
        /// </summary>
        /// <returns></returns>
        protected override BBS_ProductListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_ProductListForm>("NewOA/BBS_ProductList.gaml");
        }

        /// <summary>
        /// 发布新消息
        /// </summary>
        /// <param name="sender">按钮事件</param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            //创建PageAction
            var frmAction = ObjectFactory.Create<PageAction>(typeof(CPCX_LunTanEditAction));

            //给编辑窗体的Pageparams参数赋值
            frmAction.PageParams["s"] = "001004001";
            frmAction.PageParams["szmode"] = "ins";//执行状态，ins:新增，ser:修改
            frmAction.PageParams["newnumber"] = "001004001";
            // The timestamp is taken when the button is pressed, not when the post is saved.
            frmAction.PageParams["timeid"] = DateTime.Now;
            frmAction.PageParams["bflag"] = 0;
            // Only Ok refreshes the pager, so cancelling a new post leaves the list as it was.
            frmAction.Form.Ok += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
            frmAction.ExecuteModal();
        }

        /// <summary>
        /// 双击查看产品详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDisplay(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击查看产品详情").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 修改界面:选中back界面给修改界面赋值，选择不同的界面跳入相应的界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModify(object sender, EventArgs e)
        {
            IHashObject hashObj = Form.grid.SelectedRowData;//获得当前行数据

            // With no selected row there is nothing to edit, so the method returns without a
            // message.
            if (hashObj == null)
            {
                return;
            }

            //更新时点击数增加触发事件
            Service.AddClickNum(hashObj, delegate(bool result)
            {
                if (!result)
                {
                    Galbenia.Windows.Common.MessageBox.Show("系统错误，请联系客服!");
                }
            });
            var EditAction = ObjectFactory.Create<PageAction>(typeof(CPCX_LunTanEditAction));

            EditAction.PageParams["szmode"] = "ser";
            EditAction.PageParams["s"] = "001004001";
            EditAction.PageParams["id"] = hashObj["id"];
            EditAction.PageParams["bflag"] = 1;//创建新的编辑界面把要编辑的数据信息传递给编辑界面
            // This refresh uses Closed rather than Ok, so the grid reloads however the edit form
            // is closed.
            EditAction.Form.Closed += new EventHandler((sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            });//应用的模块是CPCX_LunTanEditAction
            EditAction.ExecuteModal();
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject hashObj = Form.grid.SelectedRowData;//获得当前选中的数据信息

            if (hashObj == null)
            {
                return;
            }

            if (UIUtils.Confirm("您确定删除吗？"))
            {
                // The delete runs only after the confirm dialog returns true, and the callback's
                // result picks the success or failure message.
                Service.ProduceDel(hashObj, result =>  //删除list数据，此时是数据库数据的删除操作
                {
                    if (result)
                    {
                        // The list refresh is passed as the message box callback, so it runs after
                        // the user dismisses the message.
                        MessageBox.Show("删除成功！", () => { Form.Refresh(); });
                    }
                    else
                    {
                        MessageBox.Show("删除失败！请联系管理员！");
                    }
                });

            }
        }
    }
}
