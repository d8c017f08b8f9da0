/*
 * Collects a sort choice from a dialog and turns the checkbox states into plain string values on
 * hidden form fields before closing with OK. doConfirm must run before DoOk so the caller reads
 * the normalized values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Visifire.Charts;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Plug;
using Proxy = CarpaServer.Common.Proxy;
using CarpaClient.Attendance;

namespace CarpaClient.Common
{
    public partial class ShowSortConditionAction : Galbenia.Windows.Controls.PageAction<CarpaClient.Common.ShowSortConditionForm, Proxy.ShowSortConditionServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doConfirm(object sender, EventArgs e)
		{
			
			 
			// A hidden sort-type control always yields "asc". When it is visible, the ssorttype
			// checkbox picks between "asc" and "desc".
			if(this.Form.sorttype.IsVisible)
			{
			  if(this.Form.ssorttype.IsChecked) this.Form.sorttype.Value="asc";
			   else this.Form.sorttype.Value="desc";
			}else{
			   this.Form.sorttype.Value="asc";
			}
			
			// A hidden red-bill option always means "0". When it is visible, the checkbox maps to
			// "1" or "0".
			if(this.Form.sshowredbill.IsVisible)
			{
			   if(this.Form.sshowredbill.IsChecked) this.Form.showredbill.Value = "1";
			   else this.Form.showredbill.Value = "0";
			}else{
			   this.Form.showredbill.Value="0";
			}
			
			// The radio list's zero-based selected index is stored, not its caption.
			this.Form.sortvalue.Value=this.Form.sradbtnlist.SelectedIndex;
						
			this.Form.DoOk();
		}
		
		
        public ShowSortConditionAction(CarpaClient.Common.ShowSortConditionForm form) : base(form) { }

        public ShowSortConditionAction() { }

        protected override CarpaClient.Common.ShowSortConditionForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.Common.ShowSortConditionForm>("Common/ShowSortCondition.gaml");
        }
    }
}
