/*
 * Lets the user pick a JPG or BMP image, sends it to the server through UploadImageServiceProxy,
 * and hands the server's reply to the edit form named by the caller's baseType. ImageManage
 * uploads the raw file with MultiFileUploader and then asks the service to save it.
 * ImageCompressManage instead decodes the picture, shrinks it when it is large, encodes it through
 * FluxJpaegHelper and sends the bytes in one call. Both build one hash object holding a fresh
 * guid, the caller's baseType and filename, and the file extension. The other helpers build
 * attachment URLs, ask the server to delete a file, and open a modal image viewer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using CarpaClient.Other;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Media.Imaging;
using Image = System.Windows.Controls.Image;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public static class UpLoadImage
    {
        /// <summary>
        /// Set by ImageCompressManage to the form it was given; being static, it is shared by every
        /// caller.
        /// </summary>
        static Form useForm;
        /// <summary>
        /// Upper bound on the first shrink factor, so that first step never makes a side smaller
        /// than one third of its original length.
        /// </summary>
        private static readonly double maxRate = 3;
        /// <summary>
        /// Uploads the chosen file unchanged, then saves it on the server. The form must be the
        /// edit form that matches obj's baseType, because the reply is handed to that form's action
        /// through casts.
        /// </summary>
        public static void ImageManage(IHashObject obj, Form form, long imgLength = 83887L, bool onlyjpg = false)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (onlyjpg)
            {
                openFileDialog.Filter = "图片(JPG)|*.jpg;";
            }
            else
            {
                openFileDialog.Filter = "图片(JPG,BMP)|*.jpg;*.bmp";
            }
            openFileDialog.Multiselect = false;
            // ShowDialog returns a nullable bool, so comparing with true stops on a cancel as well
            // as on a null result.
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }
            // The size limit is checked before the extension, so an oversized file is reported
            // even if its type is also wrong.
            UIUtils.CheckError(openFileDialog.File.Length > 83887L, "图片文件不能超过80K");
            // Lower-casing the extension lets names such as "PHOTO.JPG" pass the checks below.
            string stype = System.IO.Path.GetExtension(openFileDialog.File.Name).ToLower();
            if (onlyjpg)
            {
                UIUtils.CheckError((stype != ".jpg"), "请上传jpg格式的图片！");
            }
            else
            {
                UIUtils.CheckError((stype != ".bmp" && stype != ".jpg"), "请上传jpg或者bmp格式的图片！");
            }

            // A new guid is generated on every call, so two uploads of the same file get different
            // guids.
            IHashObject fileInfo = new HashObject();
            fileInfo["guid"] = Guid.NewGuid().ToString();
            fileInfo["baseType"] = obj.GetValue<string>("baseType", string.Empty);
            fileInfo["filename"] = obj.GetValue<string>("filename", string.Empty);
            fileInfo["imagetype"] = stype;
            IList<FileInfo> book = new List<FileInfo>();
            book.Add(openFileDialog.File);
            if (book != null && book.Count > 0)
            {
                if (book == null)
                    return;

                MultiFileUploader fileUploader = new MultiFileUploader();
                UploadImageServiceProxy uploadImageService = new UploadImageServiceProxy();
                // SaveFile is only called from the upload completion callback, so the server is
                // asked to save only after the transfer has finished; fileInfo and obj are
                // captured by the closures.
                fileUploader.Upload(book, delegate
                {
                    uploadImageService.SaveFile(fileInfo, delegate(IHashObject result)
                    {
                        // When the service reports failure, the method returns without telling the
                        // form anything.
                        if (!result.GetValue<bool>("isSuccess"))
                        {
                            return;
                        }

                        // Any baseType other than these three values leaves the reply unused. The
                        // viptype action's method is spelled upDataImage, unlike the other two.
                        switch (obj.GetValue("baseType", string.Empty))
                        {
                            case "etype":
                                (((form as EtypeEditForm) as PageDataForm).Action as EtypeEditAction).upDateImage(result);

                                break;
                            case "ptype":
                                (((form as PtypeEditForm) as PageDataForm).Action as PtypeEditAction).upDateImage(result);
                                break;
                            case "viptype":
                                (((form as VipCardInputForm) as PageDataForm).Action as VipCardInputAction).upDataImage(result);
                                break;
                        }
                    });
                });
            }
        }

        /// <summary>
        /// 调整图片的尺寸并且压缩
        /// </summary>
        public static void ImageCompressManage(IHashObject obj, Form form, long imgLength = 83887L, bool onlyjpg = false)
        {
            // Stored before the dialog opens, so it is set even when the user cancels.
            useForm = form;
            WriteableBitmap bitmapex = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (onlyjpg)
            {
                openFileDialog.Filter = "图片(JPG)|*.jpg;";
            }
            else
            {
                openFileDialog.Filter = "图片(JPG,BMP)|*.jpg;*.bmp";
            }
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }
            string stype = System.IO.Path.GetExtension(openFileDialog.File.Name).ToLower();
            if (onlyjpg)
            {
                UIUtils.CheckError((stype != ".jpg"), "请上传jpg格式的图片！");
            }
            else
            {
                UIUtils.CheckError((stype != ".bmp" && stype != ".jpg"), "请上传jpg或者bmp格式的图片！");
            }

            IHashObject fileInfo = new HashObject();
            fileInfo["guid"] = Guid.NewGuid().ToString();
            fileInfo["baseType"] = obj.GetValue<string>("baseType", string.Empty);
            fileInfo["filename"] = obj.GetValue<string>("filename", string.Empty);
            fileInfo["imagetype"] = stype;

            // The reader is not used for text; its BaseStream supplies the raw bytes that
            // BitmapImage decodes. The stream's Length is the file size compared with imgLength
            // below.
            StreamReader reader = openFileDialog.File.OpenText();
            Stream stream = reader.BaseStream as Stream;
            BitmapImage src = new BitmapImage();
            src.SetSource(stream);
            bitmapex = new WriteableBitmap(src);

            byte[] bitmapbytes;
            // Example: with the default imgLength, a small file is re-encoded at its original
            // pixel size with setting 80 and is not resized.
            if (stream.Length < imgLength) // 小于80KB的直接压缩
            {
                bitmapbytes = FluxJpaegHelper.GetByte(bitmapex, 80);

            }
            else // 大于80KB的按大小比例修改宽度高度并压缩
            {


                double vPixelWidth = 1024;
                double vPixelHeight = 768;
                // A large file whose pixels already fit within 1024x768 is only re-encoded, with
                // setting 60.
                if (bitmapex.PixelHeight > vPixelHeight || bitmapex.PixelWidth > vPixelWidth)
                {
                    Image tempImage = new Image();

                    tempImage.Stretch = Stretch.Fill; // 调用Stretch属性的Fill值 
                    double rate = 1;

                    // compute picks which side leads the scaling: 1 when the image is wider than
                    // tall, 0 otherwise, so square images take case 0.
                    byte compute = 0;
                    if (bitmapex.PixelWidth > bitmapex.PixelHeight)
                    {
                        compute = 1;
                    }
                    switch (compute)
                    {
                        case 0: //Heignt > width
                            if (bitmapex.PixelHeight > vPixelHeight)
                            {
                                // Example: a 1200x2304 portrait gives rate 2304/768 = 3, which is
                                // not above maxRate, so the image becomes 400 wide and 768 high.
                                rate = (double)bitmapex.PixelHeight / vPixelHeight;
                                if (rate > maxRate)
                                {
                                    rate = maxRate;
                                }

                                tempImage.Height = bitmapex.PixelHeight / rate;
                                tempImage.Width = bitmapex.PixelWidth / rate;
                                // A second factor is applied to both sides whenever the width
                                // still exceeds 1024 after the first pass, which keeps the aspect
                                // ratio.
                                if (tempImage.Width > vPixelWidth)
                                {
                                    double nextrate = tempImage.Width / vPixelWidth;
                                    tempImage.Height = tempImage.Height / nextrate;
                                    tempImage.Width = tempImage.Width / nextrate;
                                }
                            }
                            else if (bitmapex.PixelWidth > vPixelWidth)
                            {
                                rate = bitmapex.PixelWidth / vPixelWidth;
                                if (rate > maxRate)
                                {
                                    rate = maxRate;
                                }

                                tempImage.Height = bitmapex.PixelHeight / rate;
                                tempImage.Width = bitmapex.PixelWidth / rate;
                                if (tempImage.Height > vPixelHeight)
                                {
                                    double nextrate = tempImage.Height / vPixelHeight;
                                    tempImage.Height = tempImage.Height / nextrate;
                                    tempImage.Width = tempImage.Width / nextrate;
                                }
                            }
                            else
                            {
                                tempImage.Height = bitmapex.PixelHeight;
                                tempImage.Width = bitmapex.PixelWidth;
                            }
                            break;
                        case 1:
                            if (bitmapex.PixelWidth > vPixelWidth)
                            {
                                // Example: a 3000x2000 landscape gives rate 3000/1024, about 2.93,
                                // so the image becomes 1024 wide and about 683 high. That height
                                // is under 768, so the second pass is skipped.
                                rate = (double)bitmapex.PixelWidth / vPixelWidth;
                                if (rate > maxRate)
                                {
                                    rate = maxRate;
                                }

                                tempImage.Height = bitmapex.PixelHeight / rate;
                                tempImage.Width = bitmapex.PixelWidth / rate;
                                // Only the height is rechecked here. With rate capped at 3, a
                                // 4000x1000 image becomes about 1333x333 and keeps a width above
                                // 1024.
                                if (tempImage.Height > vPixelHeight)
                                {
                                    double nextrate = tempImage.Height / vPixelHeight;
                                    tempImage.Height = tempImage.Height / nextrate;
                                    tempImage.Width = tempImage.Width / nextrate;
                                }
                            }
                            else if (bitmapex.PixelHeight > vPixelHeight)
                            {
                                rate = (double)bitmapex.PixelHeight / vPixelHeight;
                                if (rate > maxRate)
                                {
                                    rate = maxRate;
                                }

                                tempImage.Height = bitmapex.PixelHeight / rate;
                                tempImage.Width = bitmapex.PixelWidth / rate;
                                if (tempImage.Width > vPixelWidth)
                                {
                                    double nextrate = tempImage.Width / vPixelWidth;
                                    tempImage.Height = tempImage.Height / nextrate;
                                    tempImage.Width = tempImage.Width / nextrate;
                                }
                            }
                            else
                            {
                                tempImage.Height = bitmapex.PixelHeight;
                                tempImage.Width = bitmapex.PixelWidth;
                            }
                            break;
                    }

                    // Stretch.Fill makes the bitmap fill the Width and Height set above.
                    // FromElement then renders the element, so those values decide the new pixel
                    // size.
                    tempImage.Source = bitmapex;
                    WriteableBitmap tempBitmap = null;
                    tempBitmap = WriteableBitmap.FromElement((UIElement)(tempImage), new ScaleTransform());

                    // Resized images are encoded with setting 40.
                    bitmapbytes = FluxJpaegHelper.GetByte(tempBitmap, 40);
                }
                else
                {
                    bitmapbytes = FluxJpaegHelper.GetByte(bitmapex, 60);
                }
            }
            UploadImageServiceProxy uploadImageService = new UploadImageServiceProxy();
            // The encoded bytes travel with fileInfo in this single call, with no separate file
            // upload. The reply is then handled the same way as in ImageManage.
            uploadImageService.CreateCompressFile(fileInfo, bitmapbytes, delegate(IHashObject result)
                    {
                        if (!result.GetValue<bool>("isSuccess"))
                        {
                            return;
                        }

                        switch (obj.GetValue("baseType", string.Empty))
                        {
                            case "etype":
                                (((form as EtypeEditForm) as PageDataForm).Action as EtypeEditAction).upDateImage(result);
                                break;
                            case "ptype":
                                (((form as PtypeEditForm) as PageDataForm).Action as PtypeEditAction).upDateImage(result);
                                break;
                            case "viptype":
                                (((form as VipCardInputForm) as PageDataForm).Action as VipCardInputAction).upDataImage(result);
                                break;

                        }

                    });
        }

        /// <summary>
        /// 获取上传或者更新图片地址
        /// </summary>
        public static string GetUpDateImageUrl(string filename)
        {
            // A new random number is appended on every call, so repeated requests for the same
            // file name produce different URLs.
            string url = "Attachment/UpDateImage.gspx?fileName=" + filename + "&random=" + new Random().Next();

            return url;
        }

        /// <summary>
        ///获取图片地址（存放在独立表的图片）
        /// </summary>
        /// <param name="tableName">表名</param>
        public static string GetImageUrl(string tableName, string baseTypeID, string typeid)
        {
            // The three identifiers are concatenated into the query as given, followed by the same
            // random suffix used in GetUpDateImageUrl.
            string url = "Attachment/DownLoadAttachment.gspx?typeid=" + typeid + "&baseTypeID=" + baseTypeID + "&tablename=" + tableName + "&random=" + new Random().Next();

            return url;
        }

        public static void DeleteImageOfCancel(string fileName) // 取消删除
        {
            UploadImageServiceProxy uploadImageService = new UploadImageServiceProxy();
            // An empty name returns before any request is sent, even though the proxy has already
            // been created.
            if (fileName == string.Empty)
            {
                return;
            }
            IHashObject fileinfos = new HashObject();
            fileinfos["filename"] = fileName;
            // A null callback is passed, so the result of the deletion is not observed.
            uploadImageService.DeleteFile(fileinfos, null);
        }

        public static void ViewImage(string fileName, string url)
        {
            ImageViewAction action = new ImageViewAction();
            // A non-empty file name takes precedence, and url is only passed to the viewer when
            // the name is empty.
            if (fileName != string.Empty)
            {
                action.PageParams["filename"] = fileName;
            }
            else
            {
                action.PageParams["url"] = url;
            }
            action.ExecuteModal();
        }

    }
}
