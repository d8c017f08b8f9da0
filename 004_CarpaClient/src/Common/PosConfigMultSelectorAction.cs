/*
 * Lets the user tick POS terminals in a paged grid and returns them through ReturnRowData.
 * doCheckBox keeps the list in step with the ticks, and doFilter reloads the grid and starts the
 * list afresh. doConfirm asks the server for each ticked terminal's current payment account before
 * closing with OK. The form's paytype, id and operatetype fields feed both the query and that
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Service.Proxy;

using System.ComponentModel;
using Galbenia.Windows.Gaml;
using UIUtils = Galbenia.Windows.Common.UIUtils;

namespace CarpaClient.Common
{
    public class PosConfigMultSelectorAction : PageAction<PosConfigMultSelectorForm, PosConfigMultSelectorServiceProxy>
    {
        /// <summary>
        /// 返回的勾选的POS终端
        /// </summary>
        public IHashObjectList ReturnRowData { get { return returnrowdata; } }

        /// <summary>
        /// 勾选POS终端保存
        /// </summary>
        private IHashObjectList returnrowdata = new HashObjectList();

        public PosConfigMultSelectorAction(PosConfigMultSelectorForm form)
            : base(form)
        {
        }

        public PosConfigMultSelectorAction()
        {
        }

        protected override PosConfigMultSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PosConfigMultSelectorForm>("Common/PosConfigMultSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Reset on each initialisation so the list starts empty.
            returnrowdata = new HashObjectList();
        }

        /// <summary>
        /// 回车事件（确定）
        /// </summary>
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            // Sets Cancel on the key event, then runs the same path as the OK button.
            e.Cancel = true;
            doConfirm(sender, e);
        }
        #region btnClick
        //点击查询
        internal void doFilter(object sender, EventArgs e)
        {
            // Ticks made before the query are dropped, so the returned list holds only rows ticked
            // after the grid reloads.
            returnrowdata = new HashObjectList();
            string filter = Convert.ToString(Form.filter.Value);
            IHashObject data = new HashObject();
            data["filter"] = filter;
            data["stypeid"] = Form.stypeid.Value.ToString();
            // paytype, id and operatetype are read as text and parsed, so an empty or non-numeric
            // value throws here.
            data["paytype"] = Convert.ToInt32(Form.paytype.Value.ToString());
            data["id"] = Convert.ToInt32(Form.id.Value.ToString());
            data["operatetype"] = Convert.ToInt32(Form.operatetype.Value.ToString());
            Form.grid.Pager.Refresh(data);
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // DoOk is reached only if none of the CheckError calls stops the method first.
            UIUtils.CheckError(returnrowdata.Count == 0, "请选择POS终端！");

            //检测POS终端是否被绑定其他账户 
            foreach (var v in returnrowdata)
            {
                //查询已绑定POS终端的账户信息
                IHashObject singleReturn = new ApliyPayConfigServiceProxy().CheckPosPayRelation(v.GetValue<int>("posid", -1), Convert.ToInt32(Form.paytype.Value.ToString()));
                //已被绑定，编辑时（编辑POS终端要取消勾选）不做该判断
                if (singleReturn != null &&
                    singleReturn.Count > 0 &&
                    (!string.IsNullOrEmpty(singleReturn.GetValue<string>("fullname", string.Empty)) && Form.operatetype.Value.ToString() == "1"
                    || singleReturn.GetValue<int>("id", -1) != Convert.ToInt32(Form.id.Value)
                    && Form.operatetype.Value.ToString() == "2"))
                {
                    // The message names the terminal, the provider label chosen by paytype (1 or
                    // any other value) and the account already linked.
                    UIUtils.CheckError(true, string.Format("POS（{0}）已经关联{1}账户{2}，请确认后重试！",
                    v.GetValue<string>("fullname", string.Empty),
                    Convert.ToInt32(Form.paytype.Value.ToString()) == 1 ? "支付宝" : "微信",
                    singleReturn.GetValue<string>("fullname", string.Empty)));
                }
            }

            Form.DoOk();
        }

        #endregion


        #region gridEvent
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject account = (IHashObject)e.RowData;
            // The handler reads the row's selected flag after the change: true appends the row,
            // and false removes it if present.
            if (account.GetValue<bool>("selected"))
            {
                returnrowdata.Add(account);
            }
            else
            {
                // 取消勾选从已选集合中去掉
                if (returnrowdata.Contains(account))
                {
                    returnrowdata.Remove(account);
                }
            }
        }
        #endregion
    }
}
