/*
 * Drives the card-setting page. It loads the form from its gaml layout. On form load it reads the
 * mode page parameter to choose between creating a card and editing an existing one. In edit mode
 * the card's values come from ServerContext["cardinfo"] and some fields are locked, and without
 * the edit right checked through LimitUtils every editing control is disabled. Logo and background
 * images are picked from disk, uploaded and registered with the service, which returns a relative
 * image path kept in a field and shown with the ip prefix. DoSave validates through BeforeSave,
 * packs the fields, image paths and selected card types into a hash object and sends it to
 * SaveCard.
 */
using CarpaServer.WeiXinPublic.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;

namespace CarpaClient.WeiXinPublic
{
    public class WxCardSettingAction : PageAction<WxCardSettingForm, WxCardSettingServiceProxy>
    {
        /// <summary>
        /// Read from the mode page parameter in OnFormLoaded; 待审核 means a new card (edittype A and
        /// the create message), and any other value means editing cardId (edittype M).
        /// </summary>
        CardStatus mode;

        /// <summary>
        /// Prefix joined to the relative image paths returned by UpdateImage or stored in the card
        /// info, giving the URLs shown in the image controls.
        /// </summary>
        private string ip = "http://wxcard.example/WeiXinCard/";

        /// <summary>
        /// Only set in edit mode, from the cardid page parameter; it stays empty when creating and
        /// is sent as cardid on save.
        /// </summary>
        private string cardId = string.Empty;

        /// <summary>
        /// Rebuilt by BeforeSave on each save as the selected rows' cardtypeid values joined with
        /// $, so rows with ids 3 and 7 give "3$7".
        /// </summary>
        private string ChoseCardType = string.Empty;

        /// <summary>
        /// Relative path returned by UpdateImage for the logo; only assigned after a successful
        /// upload, and sent as logoimageurl on save.
        /// </summary>
        private string LogoImageUrl=string.Empty;

        private string BackGroundImageUrl=string.Empty;

        public WxCardSettingAction(WxCardSettingForm form)
            : base(form)
        {

        }

        public WxCardSettingAction()
        { }

        protected override WxCardSettingForm CreateForm()
        {
            return GamlReader.LoadForm<WxCardSettingForm>("WeiXinPublic/WxCardSetting.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// The false flag routes the returned path to the background field and image control.
        /// </summary>
        internal void OnBackGroundPhoto(object sender, EventArgs e)
        {
            UploadImage(false);
        }

        internal void OnLogoPhoto(object sender, EventArgs e)
        {
            UploadImage(true);
        }

        /// <summary>
        /// Lets the user choose one image and rejects files over 200 * 1024 = 204800 bytes or with
        /// an extension other than .jpg, .png or .jpeg. It then uploads the file with
        /// MultiFileUploader and, once the upload completes, asks the service to register it by
        /// extension.
        /// </summary>
        private void UploadImage(bool islogo)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "图片(JPG,PNG,JPEG)|*.jpg;*.png;*.jpeg;";
            dlg.Multiselect = false;

            if (dlg.ShowDialog() != true)
            {
                return;
            }

            // 检查文件类型和大小
            UIUtils.CheckError(dlg.File.Length > 200 * 1024, "图片文件不能超过200K");
            // The extension is lowered first so that a .JPG file passes the same check as .jpg.
            string imageType = System.IO.Path.GetExtension(dlg.File.Name).ToLower();
            UIUtils.CheckError( (imageType != ".jpg" && imageType!=".png"&&imageType!=".jpeg") , "请上传jpg,png,jpeg格式的图片！");

            IList<FileInfo> selectedFiles = new List<FileInfo>();
            selectedFiles.Add(dlg.File);

            if (selectedFiles.Count > 0)
            {
                if (selectedFiles == null)
                {
                    return;
                }
                MultiFileUploader uploader = new MultiFileUploader();
                uploader.Upload(selectedFiles,
                    delegate
                    {
                        // UpdateImage is called inside the upload completion delegate, so it only
                        // runs after the upload has finished.
                        this.Service.UpdateImage(imageType, delegate(IHashObject result)
                        {

                            // A result of 0 means success; any other value shows the service's
                            // resultmessage as an error.
                            if (FormatData.GetHashObject<int>(result, "result", 0) == 0)
                            {
                                // islogo decides which field and image control receive the path;
                                // the field keeps the relative path for DoSave, while the control
                                // gets the ip-prefixed URL.
                                if (islogo)
                                {
                                    LogoImageUrl = result.GetValue<string>("imageurl", string.Empty);
                                    Form.ImageLogo.Url = ip + LogoImageUrl;
                                }
                                else
                                {
                                    BackGroundImageUrl = result.GetValue<string>("imageurl", string.Empty);
                                    Form.ImageBackGround.Url = ip + BackGroundImageUrl;
                                }
                            }
                            else
                            {
                                UIUtils.CheckError(true, result.GetValue<string>("resultmessage", string.Empty));
                            }


                        });
                     }
                );
            }
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // BeforeSave must run first because it both validates the form and rebuilds
            // ChoseCardType, which is read below.
            BeforeSave();
            IHashObject newCardInfo = new HashObject();
            newCardInfo["edittype"]=mode==CardStatus.待审核?"A":"M";
            newCardInfo["cardid"] = cardId;
            newCardInfo["brandname"] = Form.BrandName.Text.Trim();
            newCardInfo["title"] = Form.Title.Text.Trim();
            newCardInfo["notice"] = Form.Notice.Text.Trim();
            newCardInfo["description"] = Form.Description.Text.Trim();
            // The selected list position is sent as its code-type name through GetCardType.
            newCardInfo["codetype"] = this.GetCardType(Form.CodeType.SelectedIndex);
            // Comment is sent untrimmed, unlike the other text fields.
            newCardInfo["comment"] = Form.Comment.Text;
            newCardInfo["servicephone"] = Form.ServicePhone.Text.Trim();
            newCardInfo["prerogative"] = Form.Prerogative.Text.Trim();
            newCardInfo["quantity"] = Form.Quantity.Text.Trim();
            newCardInfo["logoimageurl"] = LogoImageUrl;
            newCardInfo["backgroundimageurl"] = BackGroundImageUrl;
            newCardInfo["chosecardtype"] = ChoseCardType;
            // A null or empty msg means success: a mode-specific confirmation is shown, and the
            // form closes with DoOk once it is dismissed; any other text is shown as an error.
            Service.SaveCard(newCardInfo, msg =>
                       {
                           if (string.IsNullOrEmpty(msg))
                           {
                               string remind=mode==CardStatus.待审核?"生成会员卡成功，请等待审核！":"修改会员卡成功，请等待审核！";
                               GraspMessageBox.Show(remind, () =>
                                        {
                                            Form.DoOk();
                                        });
                           }
                           else
                           {
                               UIUtils.CheckError(true, msg);
                           }

                       });
        }

        /// <summary>
        /// 获取二维码，条形码类型
        /// </summary>
        private string GetCardType(int index)
        {
            // Maps CodeType list positions 0 to 5 to code-type names; any other index, such as -1
            // with nothing selected, gives an empty string. SetCardType performs the reverse
            // mapping.
            switch (index)
            {
                case 0:
                    return "CODE_TYPE_TEXT";
                case 1:
                    return "CODE_TYPE_BARCODE";
                case 2:
                    return "CODE_TYPE_QRCODE";
                case 3:
                    return "CODE_TYPE_ONLY_QRCODE";
                case 4:
                    return "CODE_TYPE_ONLY_BARCODE";
                case 5:
                    return "CODE_TYPE_NONE";
            }
            return string.Empty;

        }

        /// <summary>
        /// 设置卡号显示类型
        /// </summary>
        private int SetCardType(string codetype)
        {
            // An unknown or null code type falls back to index 0, the text type.
            switch (codetype)
            {
                case "CODE_TYPE_TEXT":
                    return 0;
                case "CODE_TYPE_BARCODE":
                    return 1;
                case "CODE_TYPE_QRCODE":
                    return 2;
                case "CODE_TYPE_ONLY_QRCODE":
                    return 3;
                case "CODE_TYPE_ONLY_BARCODE":
                    return 4;
                case "CODE_TYPE_NONE":
                    return 5;
            }
            return 0;
        }
        /// <summary>
        /// 保存前检查
        /// </summary>
        private void BeforeSave()
        {

            // Reset first so that selections from an earlier save attempt are not appended again.
            ChoseCardType = string.Empty;
            UIUtils.CheckError(string.IsNullOrEmpty(Form.BrandName.Text), "请录入商户名称!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Title.Text), "请录入卡名!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Notice.Text), "请录入使用提醒!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Description.Text), "请录入使用须知!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Quantity.Text), "请录入发行数量!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Prerogative.Text), "请录入会员卡特权说明!");
            UIUtils.CheckError(Form.CodeType.SelectedIndex==-1, "请选择卡号显示类型!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.ImageBackGround.Url), "请上传卡面图片!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.ImageLogo.Url), "请上传Logo图片!");
            IList list = Form.Grid.DataSource as IList;
            foreach(IHashObject info in list)
            {
                // Each grid row whose selected value is 1 contributes its cardtypeid followed by
                // $.
                if(FormatData.GetHashObject<int>(info, "selected",0)==1)
                {
                    ChoseCardType+= info.GetValue<string>("cardtypeid", string.Empty) + "$";
                }
            }
            UIUtils.CheckError(string.IsNullOrEmpty(ChoseCardType), "请选择适用会员卡类型！");
            // Cuts off the trailing $; the check above guarantees at least one id plus $, so
            // Length - 1 is never negative.
            ChoseCardType = ChoseCardType.Substring(0, ChoseCardType.Length -1);
        }

        internal void OnFormLoaded(object sender, EventArgs e)
        {
            mode = PageParams.GetValue<CardStatus>("mode");
            // Any mode other than 待审核 loads an existing card: quantity, brand and title are
            // locked, and the images and code type are taken from ServerContext["cardinfo"].
            if (mode != CardStatus.待审核)
            {
                cardId = PageParams.GetValue<string>("cardid");
                IHashObject cardInfo = (IHashObject)ServerContext["cardinfo"];
                Form.Quantity.IsEnabled = false;
                Form.BrandName.IsEnabled = false;
                Form.Title.IsEnabled = false;
                Form.ImageLogo.Url = ip + cardInfo.GetValue<string>("logoimageurl");
                Form.ImageBackGround.Url = ip + cardInfo.GetValue<string>("backgroundimageurl");
                Form.CodeType.SelectedIndex = this.SetCardType(cardInfo.GetValue<string>("codetype"));
                // Without the edit right from LimitUtils.Limit, the upload buttons, Save and the
                // remaining editable fields are disabled, leaving the page read-only.
                if (!CarpaClient.Common.LimitUtils.Limit(821, OperatorLimit.编辑, 0))
                {
                    Form.BackGroundPhoto.IsEnabled=false;
                    Form.LogoPhoto.IsEnabled = false ;
                    Form.Save.IsEnabled = false;
                    Form.Notice.IsEnabled = false;
                    Form.Description.IsEnabled = false;
                    Form.ServicePhone.IsEnabled = false;
                    Form.Prerogative.IsEnabled = false;
                    Form.CodeType.IsEnabled = false;
                    Form.Comment.IsEnabled = false;
                    Form.Grid.IsEnabled = false;
                }
                }
        }
    }
}
