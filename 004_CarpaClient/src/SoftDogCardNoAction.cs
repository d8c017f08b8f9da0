/*
 * Drives a form that collects a dog number and a card number, pre-filling the dog number from the
 * page parameter "dogno" on Initialize. DoOK validates both fields, sends them to
 * SoftRegisterServiceProxy.RegSoftDog tagged with regtype "cardno", and reports the server's
 * reply, calling the form's DoOk only after a success.
 */
namespace CarpaClient
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using System.Windows;
    using CarpaServer.Proxy;
    using CarpaServer.Cloud.Proxy;
    using CarpaClient;
    
    
    public class SoftDogCardNoAction : PageAction<SoftDogCardNoForm, SoftDogCardNoServiceProxy>
    {
        
        public SoftDogCardNoAction(SoftDogCardNoForm form) : base(form)
        {
        }
        
        public SoftDogCardNoAction()
        {
        }
        
        public override void Initialize()
        {
            base.Initialize();

            Form.DogNo.Text = PageParams.GetValue<string>("dogno");
        }
        
        internal void DoOK(object sender, EventArgs e)
        {
            // Values come from the form's saved data, not the controls, and missing keys become
            // empty strings so the checks below catch them.
            Carpa.Collections.IHashObject data = this.Form.SaveData();

            string dogno = data.GetValue<string>("dogno", string.Empty);

            string cardno = data.GetValue<string>("cardno", string.Empty);

            if ((string.IsNullOrEmpty(dogno) == true))
            {
                CarpaClient.GraspMessageBox.Show("狗号不能为空！", delegate
                {
                    Form.DogNo.Focus();
                });
                return;
            }

            if ((string.IsNullOrEmpty(cardno) == true))
            {
                CarpaClient.GraspMessageBox.Show("正版卡号不能为空！", delegate
                {
                    Form.CardNo.Focus();
                });
                return;
            }

            // Added to the same data object, so the request carries dogno, cardno and regtype
            // together.
            data["regtype"] = "cardno";
            SoftRegisterServiceProxy service = new SoftRegisterServiceProxy();

            service.RegSoftDog(data, delegate(Carpa.Collections.IHashObject result)
            {
                // A negative code means failure and its msg is shown; zero, the default when code
                // is missing, and positive codes count as success.
                int i = result.GetValue<int>("code", 0);

                if ((i < 0))
                {
                    CarpaClient.GraspMessageBox.Show(result.GetValue<string>("msg", string.Empty));
                    return;
                }

                CarpaClient.GraspMessageBox.Show("软件激活成功！", delegate
                {
                    this.Form.DoOk();
                });
            });
        }
        
        protected override SoftDogCardNoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SoftDogCardNoForm>("SoftDogCardNo.gaml");
        }
    }
}
