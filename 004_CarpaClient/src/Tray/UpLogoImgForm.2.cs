/*
 * Binds a logo upload screen's images, image viewer, upload control, four position and size edits,
 * name edit and three buttons to fields, then hands their events to an UpLogoImgAction. Every
 * field is internal, so other types in the assembly can read and set these controls.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Tray {
	public class UpLogoImgForm : Form {

		internal Image logobg;
		internal Image khlogo;
		internal ImageViewer imglist;
		internal FileUpload fileUpload;
		internal NumberEdit posisionleft;
		internal NumberEdit posisiontop;
		internal NumberEdit withsize;
		internal NumberEdit hightsize;
		internal TextEdit imgusername;
		internal FileEdit logoimg;
		internal Button btnOk;
		internal Button btnDel;
		internal Button btnConfirm;
		
		protected override void InitializeAction(){

 			this.logobg=this.GetControl<Image>("logobg");  			
 			this.khlogo=this.GetControl<Image>("khlogo");  			
 			this.imglist=this.GetControl<ImageViewer>("imglist");  			
 			this.fileUpload=this.GetControl<FileUpload>("fileUpload");  			
 			this.posisionleft=this.GetControl<NumberEdit>("posisionleft");  			
 			this.posisiontop=this.GetControl<NumberEdit>("posisiontop");  			
 			this.withsize=this.GetControl<NumberEdit>("withsize");  			
 			this.hightsize=this.GetControl<NumberEdit>("hightsize");  			
 			this.imgusername=this.GetControl<TextEdit>("imgusername");  			
 			this.logoimg=this.GetControl<FileEdit>("logoimg");  			
 			this.btnOk=this.GetControl<Button>("btnOk");  			
 			this.btnDel=this.GetControl<Button>("btnDel");  			
 			this.btnConfirm=this.GetControl<Button>("btnConfirm");  			
			var action = (UpLogoImgAction) this.Action;
			// All four number edits share doUpPosition, so a change to left, top, width or height
			// reruns the same handler.
			this.posisionleft.Change += action.doUpPosition;
			this.posisiontop.Change += action.doUpPosition;
			this.withsize.Change += action.doUpPosition;
			this.hightsize.Change += action.doUpPosition;
			// btnOk runs doConfirm while btnConfirm runs doOk, so the pairing follows these lines
			// and not the button names.
			this.btnOk.Click += action.doConfirm;
			this.btnDel.Click += action.doDel;
			this.btnConfirm.Click += action.doOk;
		}
	}
}
