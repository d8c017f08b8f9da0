/*
 * Lets the user choose one sales measure and one attribute mode for a grid of sales figures, and
 * opens a chart page from the loaded rows. Initialize fills the measure dropdown and then waits
 * for the form's Loaded event. That handler checks the server context for attribute types and
 * product attributes, then selects the first entry in both dropdowns. The measure dropdown's index
 * decides which grid columns are shown. Changing the attribute dropdown re-queries the grid with a
 * "mode" value built from the chosen item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.Buy;
using CarpaServer.Buy.Proxy;
using CarpaServer.SaleSystem;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;

using CarpaClient.Buy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.SaleSystem
{
	 public class USaleAnalyseCharAction : PageAction<USaleAnalyseCharForm,USaleAnalyseCharServiceProxy>
	{
		public USaleAnalyseCharAction(USaleAnalyseCharForm form) : base(form)
		{
		}

		public USaleAnalyseCharAction()
		{
		}

		protected override USaleAnalyseCharForm CreateForm()
		{
			return GamlReader.LoadForm<USaleAnalyseCharForm>("SaleSystem/USaleAnalyseChar.gaml");
		}
		
		 public override void Initialize()
		{
			
			base.Initialize ();
            GetsjSource();
            Form.Loaded += Form_Loaded;
            
		}

        private void Form_Loaded(object sender, EventArgs e)
        {
            IList xmsource = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["xmsource"] as IList; //辅助属性类型
            // If either server-context list is empty, the message is shown and the form closes
            // before any dropdown is selected or any column is hidden.
            if (xmsource.Count < 1)
            {
                MessageBox.Show("未启用任何辅助属性类型不能进行图表分析！");
                Form.Close();
                return;
            }
            IList ptypeattribute = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["ptypeattribute"] as IList;  //商品属性
            if (ptypeattribute.Count < 1)
            {
                MessageBox.Show("商品未启用辅助属性不能进行图表分析！");
                Form.Close();
                return;
            }
            Form.xmdrp.SelectedIndex = 0;
            Form.sjdrp.SelectedIndex = 0;
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }


        /// <summary>
        /// Each row pairs a display name with its data field. The order matters: GridIsVisible
        /// turns the selected index into grid column numbers, so these four rows must stay in step
        /// with grid columns 1–4 and 5–8.
        /// </summary>
        private void GetsjSource()
        {
           
            string celdataField = "datafield";
            string celdataName = "dataname";
            IList sjsource = new HashObjectList();
            IHashObject sjrow = new HashObject();
            sjrow[celdataName] = "销售数量";
            sjrow[celdataField] = "qty";
            sjsource.Add(sjrow);
            sjrow = new HashObject();
            sjrow[celdataName] = "销售金额";
            sjrow[celdataField] = "total";
            sjsource.Add(sjrow);
            sjrow = new HashObject();
            sjrow[celdataName] = "税额";
            sjrow[celdataField] = "taxtotal";
            sjsource.Add(sjrow);
            sjrow = new HashObject();
            sjrow[celdataName] = "价税合计";
            sjrow[celdataField] = "tax_total";
            sjsource.Add(sjrow);
            Form.sjdrp.DataSource = sjsource;
        }

        private void GridIsVisible(int sjdrpSelIndex)
        {
            // The index is shifted by one because column 0 is never touched. Index k shows columns
            // k+1 and k+5 and hides the rest of columns 1–8; for example, index 2 (taxtotal) shows
            // columns 3 and 7. The loop returns once i reaches the column count, so a smaller grid
            // only has its existing columns changed.
            sjdrpSelIndex++;
            for (int i = 1; i < 9; i++)
            {
                if (i<Form.grid.Columns.Count)
                {
                    if (i == sjdrpSelIndex || i == sjdrpSelIndex + 4)  //单行的情况下增加了合计项
                    {
                        Form.grid.Columns[i].IsVisible = true;
                    }
                    else
                    {
                        Form.grid.Columns[i].IsVisible = false;
                    }                    
				}
				else
				{
					return;
				}
            }
        }

      


        internal void xmdrpchange(object sender, EventArgs e) 
        {
            string Selxmdrp = "";
            // The mode is "attrib" followed by the selected item's Value, so a Value of 2 gives
            // "attrib2". It is added to the current form data, which the grid pager then uses as
            // its query parameters.
            Selxmdrp = "attrib" + Form.xmdrp.Items[Form.xmdrp.SelectedIndex].Value.ToString();
            IHashObject changedata = Form.SaveData();
            changedata["mode"] = Selxmdrp;
            Form.GetControl<DataGrid >("grid").Pager.Refresh(changedata);
        }

        internal void sjdrpchange(object sender, EventArgs e) 
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        /// <summary>
        /// Both bind hooks reapply the same column rule as a measure change, so the visible columns
        /// follow the selected measure whenever the grid binds.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e) 
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoAfterDataBind(object sender, EventArgs e) 
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }



        internal void DoshowPicture(object sender, EventArgs e) 
        {
            // Rows go into the new list by reference, so the "sjdrp" key also lands in the grid's
            // own rows. That key holds the selected measure's field name, such as "total". The
            // chart page gets the list through its "griddata" page parameter and runs modally.
            IList galleryModel = new HashObjectList();
            IList gridRows = Form.grid.DataSource;
            IHashObject hmDataRow=new HashObject();
            for (int i = 0; i < gridRows.Count; i++)
            {
                hmDataRow = (IHashObject)gridRows[i];
                hmDataRow["sjdrp"] = Form.sjdrp.Items[Form.sjdrp.SelectedIndex].Value.ToString();
                galleryModel.Add(hmDataRow);
            }

            PageAction _PageAction = new UBuyAnalyseCharPictureAction();
            (_PageAction.PageParams)["griddata"] = galleryModel;

            _PageAction.ExecuteModal();

             
        }
	}
	
}
