/*
 * Drives a searchable picker grid and collects the chosen rows in selectedData when the form is
 * confirmed. A filter string from the page params fills the box and marks the picker as already
 * searched. doFilter refreshes the pager with the typed filter. On selection, the grid's
 * multi-select list is used when it has entries, and the focused row is added if it is not itself
 * ticked.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	public class ktypeForPriceSelectorAction : PageAction<ktypeForPriceSelectorForm, ktypeForPriceSelectorServiceProxy>
	{
		public IList selectedData = new HashObjectList();
		bool hasSearched = false;

		public ktypeForPriceSelectorAction( ktypeForPriceSelectorForm form )
			: base( form ) { }

        public ktypeForPriceSelectorAction()
        {
        }

        protected override ktypeForPriceSelectorForm CreateForm()
		{
			return GamlReader.LoadForm< ktypeForPriceSelectorForm >( "Vch/ktypeForPriceSelector.gaml" );
		}

		public override void Initialize()
		{
			base.Initialize();
			this.Form.filter.Text = this.PageParams.GetValue< string >( "FilterStr" );
		}

        public bool HasSearched
        {
            get
            {
                return hasSearched;
            }
        }

		/// <summary>
		/// The select button reuses the double-click path.
		/// </summary>
		public void doBtnSelectClick( object sender, EventArgs e )
		{
			this.doRowDblClick( sender, e );
		}

		public void onLoading( object sender, EventArgs e )
		{
			// A non-empty incoming filter counts as a search that has already been done.
			hasSearched = !string.IsNullOrEmpty( this.PageParams.GetValue< string >( "FilterStr" ) );
		}

		public void doFilter( object sender, EventArgs e )
		{
			string FilterStr = Convert.ToString(this.Form.filter.Value);
			IHashObject param = new HashObject();
			param[ "filter" ] = FilterStr;
			this.Form.grid.Pager.Refresh( param );
			hasSearched = true;
		}

		public void doRowDblClick( object sender, EventArgs e )
		{
			IHashObject row = this.Form.grid.SelectedRowData;
			if( row == null )
				return;
			if( this.Form.grid.SequenceSelectedItems != null && this.Form.grid.SequenceSelectedItems.Count != 0 )
			{
				// This replaces the field's list with the grid's own collection, so the Add below
				// goes into that collection.
				selectedData = this.Form.grid.SequenceSelectedItems;
			}
			if( !this.Form.grid.SelectedRowSelected  )
				selectedData.Add( this.Form.grid.SelectedRowData );
			this.Form.DoOk();
		}
	}
}
