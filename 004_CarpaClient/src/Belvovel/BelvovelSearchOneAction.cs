/*
 * Lets the user filter a paged grid and pick one row, which is stored in ReturnRowData before the
 * form closes with DoOk. The flag behind HasSearched is set on form load when a non-empty "filter"
 * page parameter was passed. It is set again whenever doFilter runs, so a caller can tell whether
 * a search has taken place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Belvovel
{
	public class BelvovelSearchOneAction : PageAction<BelvovelSearchOneForm, BelvovelSearchOneServiceProxy>
	{
		private bool flag;
        private IHashObject end;
		public IHashObject ReturnRowData
		{
            get => this.end;
		    set => this.end = value;
		}

		public override void Initialize()
		{
			base.Initialize();
		}
        
		public bool HasSearched
		{
			get
			{
				return flag;
			}
		}
        
		public XWGrid XWGrid
		{
			get
			{
				return base.Form.grid;
			}
		}
        
        public string ParentIdParam
        {
            get
            {
                return "";
            }
        }
        
		public string TypeName
		{
			get
			{
                return "yapibtype";
			}
		}
        
		internal void doFilter(object sender, EventArgs e)
		{
			flag = true;
            // The filter value is sent as a string under "filter", and the grid's pager reloads
            // with it.
            var value = ((base.Form.filter.Value)).ToString();
			var data = new HashObject();
			data["filter"] = value;
			base.Form.grid.Pager.Refresh(data);
		}

		internal void doBtnSelectClick(object sender, EventArgs e)
		{
			var selectedRowData = base.Form.grid.SelectedRowData;
			// With no row selected, ReturnRowData keeps its earlier value and the form stays open;
			// a double-click takes this same path.
			if (selectedRowData == null) return;
			ReturnRowData = selectedRowData;
			base.Form.DoOk();
		}

		internal void doRowDblClick(object sender, EventArgs e)
		{
			doBtnSelectClick(null, null);
		}

		internal void DoFormLoading(object sender, EventArgs e)
		{
            // Reset on each form load, so a search from an earlier load does not carry over.
            this.flag = !String.IsNullOrEmpty(base.PageParams.GetValue<string>("filter"));
		}

		public BelvovelSearchOneAction(BelvovelSearchOneForm form)
			: base(form)
		{
		}

		public BelvovelSearchOneAction()
		{
		}

		protected override BelvovelSearchOneForm CreateForm()
		{
			return GamlReader.LoadForm<BelvovelSearchOneForm>("Belvovel/BelvovelSearchOne.gaml");
		}
	}
}
