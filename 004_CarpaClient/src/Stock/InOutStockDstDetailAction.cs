/*
 * Configures and runs a stock in/out detail query page. Initialize runs the base setup first, then
 * InitAttribType reads a list of eight assist-type records from ServerContext and uses it to set
 * up eight selector controls and their matching parent-id fields. ShowData checks the start and
 * end dates, and only when they are valid does it send the form's saved data, plus a flag taken
 * from the ShowNoInOut checkbox, to the grid's pager. CreateForm supplies the page layout from a
 * gaml file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Galbenia.Windows;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class InOutStockDstDetailAction : PageAction<InOutStockDstDetailForm, CarpaServer.Stock.Proxy.InOutStockDstDetailServiceProxy>
    {
        /// <summary>
        /// InitAttribType writes to Form controls, so it runs only after base.Initialize has
        /// finished.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            InitAttribType();
        }

        /// <summary>
        /// ServerContext["AssisttypeList"] must be an IList holding at least eight IHashObject
        /// records, each with the keys readonly (a bool), fullname and typeid. Fewer entries make
        /// the indexing throw, and a null list makes typeList[0] throw NullReferenceException. A
        /// null fullname or typeid throws when ToString is called.
        /// </summary>
        private void InitAttribType()
        {
            // The `as` cast yields null rather than throwing when the context value is not an
            // IList.
            IList typeList = ServerContext["AssisttypeList"] as IList;
            IHashObject type1 = (IHashObject)typeList[0];
            IHashObject type2 = (IHashObject)typeList[1];
            IHashObject type3 = (IHashObject)typeList[2];
            IHashObject type4 = (IHashObject)typeList[3];
            IHashObject type5 = (IHashObject)typeList[4];
            IHashObject type6 = (IHashObject)typeList[5];
            IHashObject type7 = (IHashObject)typeList[6];
            IHashObject type8 = (IHashObject)typeList[7];

            // List position fixes the control: typeList[i] configures sOtype(i+1) and
            // otypeParentId(i+1), so typeList[2] drives sOtype3. The stored readonly value is
            // assigned to IsEnabled exactly as it is.
            Form.sOtype1.IsEnabled = (bool)type1["readonly"];
            Form.sOtype2.IsEnabled = (bool)type2["readonly"];
            Form.sOtype3.IsEnabled = (bool)type3["readonly"];
            Form.sOtype4.IsEnabled = (bool)type4["readonly"];
            Form.sOtype5.IsEnabled = (bool)type5["readonly"];
            Form.sOtype6.IsEnabled = (bool)type6["readonly"];
            Form.sOtype7.IsEnabled = (bool)type7["readonly"];
            Form.sOtype8.IsEnabled = (bool)type8["readonly"];

            Form.sOtype1.Label = type1["fullname"].ToString();
            Form.sOtype2.Label = type2["fullname"].ToString();
            Form.sOtype3.Label = type3["fullname"].ToString();
            Form.sOtype4.Label = type4["fullname"].ToString();
            Form.sOtype5.Label = type5["fullname"].ToString();
            Form.sOtype6.Label = type6["fullname"].ToString();
            Form.sOtype7.Label = type7["fullname"].ToString();
            Form.sOtype8.Label = type8["fullname"].ToString();

            // Each record's typeid is written both to its otypeParentId field and, below, as the
            // parent id of the matching selector. Edits must keep the two in step.
            Form.otypeParentId1.Value = type1["typeid"].ToString();
            Form.otypeParentId2.Value = type2["typeid"].ToString();
            Form.otypeParentId3.Value = type3["typeid"].ToString();
            Form.otypeParentId4.Value = type4["typeid"].ToString();
            Form.otypeParentId5.Value = type5["typeid"].ToString();
            Form.otypeParentId6.Value = type6["typeid"].ToString();
            Form.otypeParentId7.Value = type7["typeid"].ToString();
            Form.otypeParentId8.Value = type8["typeid"].ToString();

            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype1, type1["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype2, type2["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype3, type3["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype4, type4["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype5, type5["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype6, type6["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype7, type7["typeid"].ToString());
            Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype8, type8["typeid"].ToString());
        }

        #region Ac Event Handler

        /// <summary>
        /// The checks run in order, and only the first failure shows a message. In that case the
        /// pager is not refreshed. Equal start and end dates pass, because only a start later than
        /// the end is rejected.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                IHashObject PageParams = Form.SaveData();
                // IsChecked is a nullable bool, and the cast throws if the checkbox is in its
                // indeterminate (null) state.
                if ((bool)Form.ShowNoInOut.IsChecked)
                {
                    // The server receives 1 when the box is checked and -1 when it is not, never 0
                    // or a missing key.
                    PageParams["ShowNotInout"] = 1;
                }
                else
                {
                    PageParams["ShowNotInout"] = -1;
                }

                // The pager receives the full SaveData snapshot, so every bound form field is
                // passed as a query parameter.
                Form.GetControl<DataGrid>("grid").Pager.Refresh(PageParams);
            }
        }        

        #endregion

        public InOutStockDstDetailAction(InOutStockDstDetailForm form)
            : base(form)
        {
        }

        public InOutStockDstDetailAction()
            : base()
        {
        }

        /// <summary>
        /// The layout path is relative, and the generic argument types the loaded form as
        /// InOutStockDstDetailForm.
        /// </summary>
        protected override InOutStockDstDetailForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockDstDetailForm>("Stock/InOutStockDstDetail.gaml");
        }
    }
}
