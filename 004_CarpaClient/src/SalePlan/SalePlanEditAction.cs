/*
 * Validates and saves a sale plan from its edit form, either creating a new plan or updating an
 * existing one through the service proxy. The save handler first checks that both date fields
 * parse and that the end date is later than the start date. It then branches on the form's
 * "saleplanid" and sends the same form data object to every service call. The form closes only
 * inside a success callback.
 */
using System;
using System.Windows.Controls;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    public class SalePlanEditAction : PageAction<SalePlanEditForm, SalePlanEditServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();


        }
        /// <summary>
        /// 'SavePlanButton'按钮的Click事件实现
        /// </summary>
        internal void doSave(object sender, EventArgs e)
        {
            // The same object is passed to CheckConfig, SaveConfig or EditConfig below.
            IHashObject configData = Form.SaveData();
            // An empty or malformed date field is reported with a message before .Value is read.
            if (!(DateUtils.StrToDate(Form.nSalePlanBeginDate.Text)).HasValue || !(DateUtils.StrToDate(Form.nSalePlanEndDate.Text)).HasValue)
            {
                MessageBox.Show("请输入有效的开始日期和结束日期！");
                return;
            }
            DateTime configBeginDate = (DateUtils.StrToDate(Form.nSalePlanBeginDate.Text)).Value;
            DateTime configEndDate = (DateUtils.StrToDate(Form.nSalePlanEndDate.Text)).Value;
            // CompareTo returns 0 for equal dates, so ">= 0" also rejects a plan that starts and
            // ends on the same day; the end date must be strictly later.
            if (configBeginDate.CompareTo(configEndDate) >= 0)
            {
                MessageBox.Show("结束日期必须大于开始日期！", delegate()
                {
                    Form.nSalePlanEndDate.Focus();
                });
            }
            else
            {
                // A zero id takes the create path. Any other id is updated in place through
                // EditConfig.
                if (configData.GetValue<int>("saleplanid") == 0)
                {
                    // Creating takes two round trips: CheckConfig must return 0 before SaveConfig
                    // runs, and any non-zero result is reported as a duplicate name.
                    Service.CheckConfig(configData, delegate(int result)
                    {
                        if (result == 0)
                        {
                            Service.SaveConfig(configData, delegate()
                            {
                                // DoOk runs only in the server callback, so the form stays open on
                                // every failure path.
                                Form.DoOk();
                                MessageBox.Show("新增零售计划成功!");
                            });
                        }
                        else
                        {
                            MessageBox.Show("已经存在同名的零售计划，请重新设置名称！", delegate()
                            {
                                Form.nSalePlanName.Focus();
                            });;
                        }
                    });
                }
                else
                {
                    // EditConfig results map as 0 for success, 1 for a duplicate name and 2 for a
                    // database error; any other code shows nothing and leaves the form open.
                    Service.EditConfig(configData, delegate(int editResult)
                    {
                        if (editResult == 0)
                        {
                            Form.DoOk();
                            MessageBox.Show("修改零售计划成功！");
                        }
                        else if (editResult == 1)
                        {
                            MessageBox.Show("已经存在同名的零售计划，请重新设置名称！", delegate()
                            {
                                Form.nSalePlanName.Focus();
                            });
                        }
                        else if (editResult == 2)
                        {
                            MessageBox.Show("数据库操作失败！");
                        }

                    });
                }
            }
        }

        #region 构造函数
        public SalePlanEditAction(SalePlanEditForm form)
            : base(form)
        {

        }

        public SalePlanEditAction()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns>窗体实例</returns>
        protected override SalePlanEditForm CreateForm()
        {
            // The form layout is loaded from this gaml resource when the action builds its form.
            return GamlReader.LoadForm<SalePlanEditForm>("SalePlan/SalePlanEdit.gaml");
        }

    }
}
