/*
 * Binds a grid and a picture button from the view and routes btnPicture's Click to
 * UGetDrawBarAction.doPicture, the single handler this form attaches.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class UGetDrawBarForm : Form
    {
        
        internal XWGrid grid;
        
        internal Button btnPicture;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPicture = this.GetControl<Button>("btnPicture");
            // Casting Action throws InvalidCastException if it holds any other action type.
            UGetDrawBarAction action = ((UGetDrawBarAction)(this.Action));
            this.btnPicture.Click += new System.EventHandler(action.doPicture);
        }
    }
}
