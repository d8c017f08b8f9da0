/*
 * Runs a dialog for choosing one or more error descriptions from a paged grid. doQuery filters the
 * grid by the text box, and doAdd opens an edit page and refreshes the grid when it closes.
 * Confirming by button or Enter exposes the grid's selection through SelectedDatas and closes the
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Controls; 
namespace CarpaClient.Vch 
{ 
	public class SelectErrDesAction : PageAction<SelectErrDesForm, CarpaServer.Vch.Proxy.SelectErrDesServiceProxy> 
	{ 
		/// <summary>
		/// Holds the grid's selected items from the latest confirm attempt, including an empty or
		/// null selection.
		/// </summary>
		public IList SelectedDatas;
 
		public override void Initialize() 
		{ 
			base.Initialize();
		}

		public void doConfirm(object sender, EventArgs e)
        {
            IList selectedDatas = Form.Grid.SequenceSelectedItems;
            SelectedDatas = selectedDatas;

            // With nothing selected the dialog stays open, but SelectedDatas has already been
            // overwritten.
            if (SelectedDatas == null || SelectedDatas.Count == 0)
            {
                return; 
            }
            Form.DoOk();
        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doConfirm(sender, e);
        }

        internal void doQuery(object sender, EventArgs e)
        {
            // Keeps the pager's other parameters and replaces only filterstr with the search text.
            IHashObject queryParams = (IHashObject)Form.Grid.Pager.QueryParams.Clone();
            queryParams["filterstr"] = Form.content.Text;
            Form.Grid.Pager.Refresh(queryParams);

        }
        internal void doAdd(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            // The edit page is opened with viewFlag 0, and the grid reloads once that modal page
            // closes.
            pageParams["viewFlag"] = 0;

            ActionFormEvent afe = new ActionFormEvent();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.ErrEditAction));
            afe.doExecuteModal(action, pageParams, Form);
            afe.doClosedRefreshPage(Form.Grid, action);
        }
		
		public SelectErrDesAction(SelectErrDesForm form) : base(form) { } 
		public SelectErrDesAction() { } 
		protected override SelectErrDesForm CreateForm() 
		{ 
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectErrDesForm>("Vch/SelectErrDes.gaml"); 
		} 
	} 
} 
