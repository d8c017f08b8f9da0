/*
 * Lets the user choose up to ten target operators and copy one employee's permissions to them. The
 * selection grid is pager-driven: doSearchEm opens a modal filter and re-queries the grid with the
 * user it returns. doOk validates the grid selection, asks for confirmation naming the source
 * employee, then sends the selected rows and a copy of the page parameters to the service. A true
 * result closes the page after a success message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    public class BBS_CopyRightSelectDestPersonalAction : PageAction<BBS_CopyRightSelectDestPersonalForm, BBS_CopyRightSelectDestPersonalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region doEvent
        //查询操作员
        public void doSearchEm(object sender, EventArgs e)
        {
            FilterRangeAction action = ObjectFactory.Create<FilterRangeAction>(typeof(FilterRangeAction));

            action.ExecuteModal();
            // The filter's chosen row supplies userid and username. They are written into a clone
            // of the pager's current query parameters, so the other filter values are kept and the
            // pager's own dictionary is not changed until Refresh receives the new one.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject data = action.ReturnRowData;
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["userid"] = data["userid"];
                queryParams["username"] = data["username"];
                Form.grid.Pager.Refresh(queryParams);
            });
        }
        //检查
        public void doOk(object sender, EventArgs e)
        {
            // The page parameters are cloned here, before the confirmation dialog, so the service
            // call later uses this snapshot.
            IHashObject pdata = Form.PageParams.Clone();
            IList List = Form.grid.SelectedItems;
            // The selection must hold 1 to 10 rows: an empty selection or 11 rows trips one of
            // these checks.
            UIUtils.CheckError((List.Count < 1), "请至少选择1个目标操作员");
            UIUtils.CheckError((List.Count > 10), "最多选择10个目标操作员");
            MessageBox.Confirm("确定将" + PageParams["employeename"].ToString() + "的权限复制给选定的目标操作员吗?", (bflg) =>
            {
                if (bflg)
                {
                    // Sends the selected row objects as they are; the callback's boolean decides
                    // between success (message, then close this page) and failure (message only,
                    // page stays open).
                    Service.CopyPower(List, pdata, (result) =>
                    {
                        //获取返回资料-0.失败,1.成功
                        if (result)
                        {
                            MessageBox.Show("复制成功", () =>
                            {
                                Form.Close();
                            });
                        }
                        else
                            MessageBox.Show("复制失败");
                    });
                }
            });
        }
        #endregion

    
        public BBS_CopyRightSelectDestPersonalAction(BBS_CopyRightSelectDestPersonalForm form) : base(form) { }
        public BBS_CopyRightSelectDestPersonalAction() { }

        protected override BBS_CopyRightSelectDestPersonalForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_CopyRightSelectDestPersonalForm>("NewOA/BBS_CopyRightSelectDestPersonal.gaml");
        }
    }
}
