/*
 * Builds a filter dialog for a form's grid. ButtonClickfilter collects the captions and DataField
 * names of the visible columns, skipping XWBaseInfoColumn columns, into two comma-joined strings.
 * It then attaches a Click handler to ButtonClick. That handler puts both strings into the page
 * parameters of a FilterControlPageAction and opens it modally. ButtonClick, with a non-null Tag,
 * must be set before ButtonClickfilter is called.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Controls
{
    public class Filter
    {
        private Form _form;
        public Filter(Form form)
        {
            this._form = form;
        }

        private Button fgh;
        public Button ButtonClick
        {
            get
            {
                return this.fgh;
            }
            set
            {
                this.fgh = value;
            }
        }

        public FilterControlPageAction action = ObjectFactory.Create<FilterControlPageAction>( typeof( FilterControlPageAction ) );
        public void ButtonClickfilter()
        {
            DataGridColumnCollection columns = ( ( XWGrid )_form.FindControl( "grid" ) ).Columns;
            string namelist = string.Empty;
            string datafiled = string.Empty;

            for ( int i = 0 ;i < columns.Count ;i++) 
            {
                // Visibility and column type are compared as text. The column list is read once
                // here, so later column changes do not reach the handler.
                if ( columns[ i ].IsVisible.ToString().Equals( "True" ) && !columns[ i ].GetType().ToString().Equals( "Carpa.Windows.Controls.XWBaseInfoColumn" ) ) 
                {
                    namelist = namelist + "," + columns[ i ].Caption;
                    datafiled = datafiled + "," + columns[ i ].DataField;
                }
            }
            // Example: captions A and B give ",A,B", then "A,B", then " ,A,B". The handler's Trim
            // and comma trims turn that back into "A,B".
            namelist = " ," + namelist.Trim( ',' );
            datafiled = " ," + datafiled.Trim( ',' );
            string tag = ButtonClick.Tag.ToString();
            ButtonClick.Click += delegate { 
                Carpa.Collections.IHashObject parms = action.PageParams;
                parms[ "namelist" ] = namelist.Trim().TrimEnd( ',' ).TrimStart( ',' );
                parms[ "datafiledlist" ] = datafiled.Trim().TrimEnd( ',' ).TrimStart( ',' );
                action.ExecuteModal();
                action.Form.Closed += delegate( object s , EventArgs e1 ) 
                { 
                    // Once the dialog's form closes, a new action replaces the field, so the next
                    // click starts from fresh page parameters.
                    action = ObjectFactory.Create<FilterControlPageAction>( typeof( FilterControlPageAction ) );
                };
            };
        }


    }
}
