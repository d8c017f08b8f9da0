/*
 * Binds the coupon detail edit form to its server proxy, and builds the form from the
 * Vch/CouponDetailEdit.gaml layout.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch;

namespace CarpaClient.Vch
{
    public class CouponDetailEditAction : PageAction<CouponDetailEditForm, CarpaServer.Vch.Proxy.CouponDetailEditServiceProxy>
    {
        /// <summary>
        /// Wraps a form that already exists, so CreateForm is not needed to supply one.
        /// </summary>
        public CouponDetailEditAction(CouponDetailEditForm form)
            : base(form)
        {
        }

        public CouponDetailEditAction()
        {
        }

        protected override CouponDetailEditForm CreateForm()
        {
            return GamlReader.LoadForm<CouponDetailEditForm>("Vch/CouponDetailEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The closing, load and OK handlers have empty bodies, so these events change nothing
        /// here.
        /// </summary>
        public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        public void doLoad(object sender, EventArgs e)
        {
        }

        public void doOk(object sender, EventArgs e)
        {
        }
    }
}
