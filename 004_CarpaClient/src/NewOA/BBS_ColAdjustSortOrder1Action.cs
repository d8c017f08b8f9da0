/*
 * Lets the user pick a catalog type, loads that type's child entries from the service into a list,
 * reorders them with up and down buttons and saves the new order. The OK button has two roles.
 * DoBtnOkClick loads the children and shows the ordering controls, then EventChange rewires the
 * same button to DoBtnOkSubmitClick, so the next click saves. ResultDataList holds the loaded
 * rows, and the buttons swap rows in that list in place. Each moved row gets a lastorder value,
 * which the save step compares with its sortorder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Net;
using System.Collections;

namespace CarpaClient.NewOA
{
    public class BBS_ColAdjustSortOrder1Action : PageAction<BBS_ColAdjustSortOrder1Form, BBS_ColAdjustSortOrder1ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 初始化
        /// <summary>
        /// The chosen catalog type is added to a copy of the page parameters. The children arrive
        /// through the callback, which stores them, binds them and selects the first row when any
        /// came back. The handler swap at the end runs as soon as the request is sent, not when the
        /// callback fires.
        /// </summary>
        public void DoBtnOkClick(object sender, EventArgs e)
        {
            IHashObject queryData = new HashObject();
            queryData = PageParams.Clone();
            queryData["typeid"] = Form.catalogTypeId.Value;
            if (string.IsNullOrEmpty(queryData.GetValue<string>("typeid")))
            {
                UIUtils.CheckError(true, "请选择栏目");
            }
            ChangeVisable(true);
            this.Service.GetChildDataTable(queryData["typeid"].ToString(),
                               delegate(IList result)
                               {
                                   this.ResultDataList = result;
                                   CatalogBindData(result);
                                   if (ResultDataList.Count > 0)
                                   {
                                       this.Form.catalogChildList.SelectedIndex = 0;
                                   }
                               }
                           );
            EventChange();
        }
        /// <summary>
        /// Set only in the load callback, and read by the move buttons and by MoveCatalog.
        /// </summary>
        public IList ResultDataList { get; private set; }

        private void CatalogBindData(IList list)
        {
            this.Form.catalogChildList.DataTextField = "name";
            this.Form.catalogChildList.DataValueField ="typeid";
            this.Form.catalogChildList.DataSource = list;
        }

        /// <summary>
        /// Switches the page from choosing a type to ordering: the list and arrow buttons are
        /// shown, the type picker is hidden and OK is relabelled as save. It is only called with
        /// true here.
        /// </summary>
        private void ChangeVisable(bool istrue)
        {
            this.Form.btnUp.IsVisible = istrue;
            this.Form.btnDown.IsVisible = istrue;
            this.Form.catalogChildList.IsVisible = istrue;
            this.Form.catalogTypeId.IsVisible = !istrue;
            this.Form.btnOk.Text = "保  存";
        }
        #endregion
        public void DoBtnDownClick(object sender, EventArgs e)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            // Stops on the last row, so MoveCatalog(1) never indexes past the end.
            if (this.Form.catalogChildList.SelectedIndex + 1 >= ResultDataList.Count)
            {
                return;
            }
            MoveCatalog(1);
        }

        public void DoBtnUpClick(object sender, EventArgs e)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            // Stops on the first row, and also when nothing is selected (index -1).
            if (index - 1 < 0)
            {
                return;
            }
            MoveCatalog(-1);
        }

        /// <summary>
        /// Swaps the selected row with its neighbour Num places away (only -1 and 1 are passed) and
        /// records each row's new 1-based position in lastorder. Example: moving selected index 2
        /// up gives that row lastorder 2 and the row at index 1 lastorder 3, and then the two rows
        /// trade places.
        /// </summary>
        private void MoveCatalog(int Num)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            IHashObject firstObj = (IHashObject)ResultDataList[index];
            IHashObject secObj = (IHashObject)ResultDataList[index + Num];

            firstObj["lastorder"] = index + Num + 1; ;
            secObj["lastorder"] = index + 1; ;

            ResultDataList[index] = secObj;
            ResultDataList[index + Num] = firstObj;

            CatalogBindData(ResultDataList);
            // Reselection is queued on the dispatcher so it runs after the rebinding, which keeps
            // the moved row selected.
            this.Form.Dispatcher.BeginInvoke(delegate()
            {
                this.Form.catalogChildList.SelectedIndex = index + Num;
            });
        }

        private void EventChange()
        {
            // The load handler is removed before the save handler is added, so later clicks only
            // save and never reload.
            this.Form.btnOk.Click -= new EventHandler(DoBtnOkClick);
            this.Form.btnOk.Click += new EventHandler(DoBtnOkSubmitClick);
        }

        #region 排序
        public void DoBtnOkSubmitClick(object sender, EventArgs e)
        {

            IList CheckDataObject = (IList)this.Form.catalogChildList.DataSource;
            // The update is sent only when some row moved. The message and closing follow the
            // successful update, or happen at once when nothing moved.
            if (ChildListIsEquals(CheckDataObject))
            {
                this.Service.UpdateCatalog(CheckDataObject, new WebServiceSucceedEventHandler(ChildrenServie_UpdateCatalogSucceeded));
            }
            else
            {
                MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(ShowEnd));
            }
        }
        /// <summary>
        /// Returns true as soon as a row that carries lastorder has a value different from its
        /// sortorder. Rows never moved have no lastorder and are skipped, so an untouched list
        /// returns false.
        /// </summary>
        private bool ChildListIsEquals(IList CompObj)
        {
            for (int i = 0; i < CompObj.Count; i++)
            {

                IHashObject data = (IHashObject)CompObj[i];

                if (data.ContainsKey("lastorder"))
                {
                    if (!data.GetValue<int>("lastorder").Equals(data.GetValue<int>("sortorder")))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void ChildrenServie_UpdateCatalogSucceeded()
        {
            MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(ShowEnd));
        }

        private void ShowEnd()
        {

            this.Form.DoOk();
        }
        #endregion


        


      
        public BBS_ColAdjustSortOrder1Action(BBS_ColAdjustSortOrder1Form form)
            : base(form)
        {
        }

        public BBS_ColAdjustSortOrder1Action()
        {
        }

        protected override BBS_ColAdjustSortOrder1Form CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColAdjustSortOrder1Form>("NewOA/BBS_ColAdjustSortOrder1.gaml");
        }
    }
}
