/*
 * Pulls selected type rows into the target given by stypeid in the page params, after showing that
 * target's sfullname. The pull button collects the typeid of each selected row whose chk flag is
 * set into a comma-separated list. It then asks the service which entries already exist, and a
 * non-empty answer leads to a confirm dialog about overwriting. Both paths end in the same
 * asynchronous PullInto call. Its boolean result either shows success and closes the form through
 * DoOk, or shows failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Gaml;
using SelneFen.Service;

namespace CarpaClient.Service
{
    public class STypeInnerARTotalPullIntoAction : PageAction<STypeInnerARTotalPullIntoForm, STypeInnerARTotalPullIntoServiceProxy>
    {
        #region Initialize
        public override void Initialize()
        {
            base.Initialize();

            // The caller supplies sfullname for display and stypeid for the service calls through
            // PageParams.
            this.Form.StypeName.Text = this.PageParams.GetValue<string>("sfullname");
        }

        #endregion

        #region Methods
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
           
        }

        public void btnPullIntoClick(object sender, EventArgs e)
        {
            IList dataList;
            string str;
            dataList = this.Form.grid.SelectedItems;
            // A null or empty selection only shows a message, and nothing is sent.
            if (dataList == null || dataList.Count == 0)
            {
                MessageBox.Show("请选择要引入的数据项！");
            }
            else
            {
                string list = string.Empty;
                foreach (IHashObject data in dataList)
                {
                    // Only rows with chk set are included, each followed by a comma, e.g. "5,8,".
                    // If no row is checked, an empty list is still sent.
                    if (data.GetValue<bool>("chk"))
                    {
                        list += data.GetValue<string>("typeid") + ",";
                    }
                }
                string stypeid = this.PageParams.GetValue<string>("stypeid");
                str = this.Service.CheckPullInto(stypeid, list);
                // A non-empty result names the entries that already exist and is shown in the
                // confirm text; declining sends nothing.
                if (str != string.Empty)
                {
                    MessageBox.Confirm(str + " 分支机构数据已存在，是否进行引入，引入将覆盖原有信息",
                        delegate(bool b)
                        {
                            if (b)
                            {
                                this.Service.PullInto(stypeid, list,
                                        delegate(bool v)
                                        {
                                            if (v)
                                                MessageBox.Show("引入成功", () => { this.Form.DoOk(); });
                                            else
                                                MessageBox.Show("引入失败");
                                        });
                            }
                        }
                        );
                }
                else
                {
                    // With no existing entries, the pull-in runs at once with the same result
                    // handling.
                    this.Service.PullInto(stypeid, list,
                                        delegate(bool v)
                                        {
                                            if (v)
                                                MessageBox.Show("引入成功", () => { this.Form.DoOk(); });
                                            else
                                                MessageBox.Show("引入失败");
                                        });
                }
            }

        }
        #endregion

        #region Constructors

        public STypeInnerARTotalPullIntoAction(STypeInnerARTotalPullIntoForm form)
            : base(form)
        { }

        public STypeInnerARTotalPullIntoAction()
        { }


        #endregion

        #region PageAction<STypeInnerARTotalPullIntoForm> Members

        protected override STypeInnerARTotalPullIntoForm CreateForm()
        {
            return GamlReader.LoadForm<STypeInnerARTotalPullIntoForm>("Service/STypeInnerARTotalPullInto.gaml");
        }
        #endregion
    }
}
