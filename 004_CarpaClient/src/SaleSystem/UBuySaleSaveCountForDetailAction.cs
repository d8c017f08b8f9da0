/*
 * Runs the page that counts customer order saves by detail. At start-up it reads the server's
 * AssisttypeList and configures eight attribute selectors and eight parent-id fields from its
 * first eight entries. doStat checks the date range, marks the form data as a statistics request
 * and refreshes the grid pager.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;
using System;
using Galbenia.Windows.Common;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 客户下单保存次数统计(按明细)动作类
    /// </summary>
    public class UBuySaleSaveCountForDetailAction : PageAction<UBuySaleSaveCountForDetailForm, UBuySaleSaveCountForDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();
        }

        /// <summary>
        /// 初始化8个属性的类别及其可见性
        /// </summary>
        private void InitAttribType()
        {
            // AssisttypeList must hold at least eight entries. Each entry must carry readonly as a
            // boolean, plus fullname and typeid, because each is cast or converted with ToString
            // below.
            IList attribList = ServerContext["AssisttypeList"] as IList;

            #region 特征类别数据
            // Only the first eight entries are used, in list order. Entry 0 drives sOtype1 and
            // otypeParentId1, entry 7 drives sOtype8 and otypeParentId8.
            IHashObject attrtypeitem_1 = attribList[0] as IHashObject;
            IHashObject attrtypeitem_2 = attribList[1] as IHashObject;
            IHashObject attrtypeitem_3 = attribList[2] as IHashObject;
            IHashObject attrtypeitem_4 = attribList[3] as IHashObject;
            IHashObject attrtypeitem_5 = attribList[4] as IHashObject;
            IHashObject attrtypeitem_6 = attribList[5] as IHashObject;
            IHashObject attrtypeitem_7 = attribList[6] as IHashObject;
            IHashObject attrtypeitem_8 = attribList[7] as IHashObject;
            #endregion

            #region 初始化特征类别的名称和可见性
            // IsEnabled takes the entry's readonly flag exactly as stored. A non-boolean value
            // makes the cast throw.
            Form.sOtype1.IsEnabled = (bool)attrtypeitem_1["readonly"];
            Form.sOtype2.IsEnabled = (bool)attrtypeitem_2["readonly"];
            Form.sOtype3.IsEnabled = (bool)attrtypeitem_3["readonly"];
            Form.sOtype4.IsEnabled = (bool)attrtypeitem_4["readonly"];
            Form.sOtype5.IsEnabled = (bool)attrtypeitem_5["readonly"];
            Form.sOtype6.IsEnabled = (bool)attrtypeitem_6["readonly"];
            Form.sOtype7.IsEnabled = (bool)attrtypeitem_7["readonly"];
            Form.sOtype8.IsEnabled = (bool)attrtypeitem_8["readonly"];

            // Each selector's label is the category's fullname.
            Form.sOtype1.Label = attrtypeitem_1["fullname"].ToString();
            Form.sOtype2.Label = attrtypeitem_2["fullname"].ToString();
            Form.sOtype3.Label = attrtypeitem_3["fullname"].ToString();
            Form.sOtype4.Label = attrtypeitem_4["fullname"].ToString();
            Form.sOtype5.Label = attrtypeitem_5["fullname"].ToString();
            Form.sOtype6.Label = attrtypeitem_6["fullname"].ToString();
            Form.sOtype7.Label = attrtypeitem_7["fullname"].ToString();
            Form.sOtype8.Label = attrtypeitem_8["fullname"].ToString();

            // The category typeid is stored in a separate form field for each of the eight
            // categories.
            Form.otypeParentId1.Value = attrtypeitem_1["typeid"].ToString();
            Form.otypeParentId2.Value = attrtypeitem_2["typeid"].ToString();
            Form.otypeParentId3.Value = attrtypeitem_3["typeid"].ToString();
            Form.otypeParentId4.Value = attrtypeitem_4["typeid"].ToString();
            Form.otypeParentId5.Value = attrtypeitem_5["typeid"].ToString();
            Form.otypeParentId6.Value = attrtypeitem_6["typeid"].ToString();
            Form.otypeParentId7.Value = attrtypeitem_7["typeid"].ToString();
            Form.otypeParentId8.Value = attrtypeitem_8["typeid"].ToString();


            // The same typeid also becomes the selector's parent id.
            Form.sOtype1.SetSelectorEditParentId(attrtypeitem_1["typeid"].ToString());
            Form.sOtype2.SetSelectorEditParentId(attrtypeitem_2["typeid"].ToString());
            Form.sOtype3.SetSelectorEditParentId(attrtypeitem_3["typeid"].ToString());
            Form.sOtype4.SetSelectorEditParentId(attrtypeitem_4["typeid"].ToString());
            Form.sOtype5.SetSelectorEditParentId(attrtypeitem_5["typeid"].ToString());
            Form.sOtype6.SetSelectorEditParentId(attrtypeitem_6["typeid"].ToString());
            Form.sOtype7.SetSelectorEditParentId(attrtypeitem_7["typeid"].ToString());
            Form.sOtype8.SetSelectorEditParentId(attrtypeitem_8["typeid"].ToString());
            #endregion

        }

        /// <summary>
        /// 统计
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            // A missing start or end date, or a start later than the end, shows a message and
            // stops. Equal dates pass.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The saved form data is flagged with _stat set to true and handed straight to the
            // pager as its query parameters. No clone is taken, unlike the other pages.
            IHashObject obj = Form.SaveData();

            obj["_stat"] = true;
            // The grid is looked up by the name "grid" as a DataGrid, and its pager re-runs the
            // query with these parameters.
            Form.GetControl<DataGrid>("grid").Pager.Refresh(obj);
        }

        /// <summary>
        /// UBuySaleSaveCountForDetailAction构造函数
        /// </summary>
        public UBuySaleSaveCountForDetailAction(UBuySaleSaveCountForDetailForm form) : base(form) { }

        /// <summary>
        /// UBuySaleSaveCountForDetailAction构造函数
        /// </summary>
        public UBuySaleSaveCountForDetailAction() { }

        protected override UBuySaleSaveCountForDetailForm CreateForm()
        {
            // The form layout is read from the GAML file at this relative path.
            return GamlReader.LoadForm<UBuySaleSaveCountForDetailForm>("SaleSystem/UBuySaleSaveCountForDetail.gaml");
        }
    }
}
