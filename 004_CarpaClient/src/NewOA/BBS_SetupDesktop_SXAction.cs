/*
 * Reorders catalog entries already bound to the form's catalogChildList and saves the new order.
 * ResultDataList reads the list straight from the control's DataSource, so the up and down buttons
 * swap rows in that same list and then rebind it. Each swap stamps the two rows with lastorder. On
 * OK, ChildListIsEquals decides whether anything moved, and UpdateCatalog is called before the
 * success message and close.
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
    public class BBS_SetupDesktop_SXAction : PageAction<BBS_SetupDesktop_SXForm,BBS_SetupDesktop_SXServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void DoBtnOkClick(object sender, EventArgs e)
        {
           
             IList CheckDataObject = (IList)this.Form.catalogChildList.DataSource;
             // The server is only called when some row's order changed. The success message and
             // closing follow the successful update, or happen at once when nothing moved.
             if (ChildListIsEquals(CheckDataObject))
             {
                 this.Service.UpdateCatalog(CheckDataObject, new WebServiceSucceedEventHandler(this.ChildrenServie_UpdateCatalogSucceeded));
             }
             else
             {
                 MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(this.ShowEnd));
             }
        }
        /// <summary>
        /// Returns true on the first row whose lastorder exists and differs from its sortorder.
        /// Rows never swapped carry no lastorder and do not count, so an empty or untouched list
        /// yields false.
        /// </summary>
        private bool ChildListIsEquals(IList CompObj)
        {
            for (int i = 0; i < CompObj.Count; i++)
            {
               
                IHashObject data = (IHashObject)CompObj[i];
  
                if (data.ContainsKey ("lastorder"))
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
               MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(this.ShowEnd));
            }

        /// <summary>
        /// Runs when the success message closes and ends the form through DoOk.
        /// </summary>
        private void ShowEnd()
           {
               
               this.Form.DoOk();
           }

        public void DoBtnDownClick(object sender, EventArgs e)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            // Stops on the last row, so MoveCatalog(1) stays inside the list.
            if (this.Form.catalogChildList.SelectedIndex+1 >= ResultDataList.Count)
            {
                return;
            }
            MoveCatalog(1);
        }

        public void DoBtnUpClick(object sender, EventArgs e)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            // Stops on the first row; a missing selection (-1) is also caught here.
            if (index-1 < 0)
            {
                return;
            }
            MoveCatalog(-1);
        }
        /// <summary>
        /// Not a stored copy: each read returns whatever list is currently bound to
        /// catalogChildList.
        /// </summary>
        public IList ResultDataList
        {
            get
            {
                return (IList)this.Form.catalogChildList.DataSource;
            }
        }
        private void MoveCatalog(int Num)
        {
            int index = this.Form.catalogChildList.SelectedIndex;
            // Guards against a missing selection before indexing, since the down button lets index
            // -1 through.
            UIUtils.CheckError(index < 0, "请选择需要移动的栏目");
            IHashObject firstObj = (IHashObject)ResultDataList[index];
            IHashObject secObj= (IHashObject)ResultDataList[index + Num];

            // Stores 1-based new positions. Example: selected index 0 moving down gives the
            // selected row lastorder 2 and its neighbour lastorder 1.
            firstObj["lastorder"] = index + Num + 1; ;
            secObj["lastorder"] = index + 1; ;

            ResultDataList[index] = secObj;
            ResultDataList[index + Num] = firstObj;
            
            CatalogBindData(ResultDataList);
            // Queued on the dispatcher so the selection is set after the rebinding, which keeps
            // the moved row selected.
            this.Form.Dispatcher.BeginInvoke(delegate() 
            {
                this.Form.catalogChildList.SelectedIndex = index + Num;  
            });
        }


        private void CatalogBindData(IList list)
        {
            // Display text comes from catalogname and the value from catalogtypeid.
            this.Form.catalogChildList.DataTextField = "catalogname";
            this.Form.catalogChildList.DataValueField ="catalogtypeid";
            this.Form.catalogChildList.DataSource = list;
        }




        public BBS_SetupDesktop_SXAction(BBS_SetupDesktop_SXForm form)
            : base(form)
        {
        }

        public BBS_SetupDesktop_SXAction()
        {
        }

        protected override BBS_SetupDesktop_SXForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_SetupDesktop_SXForm>("NewOA/BBS_SetupDesktop_SX.gaml");
        }
    }
}
