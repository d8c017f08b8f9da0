/*
 * Binds the hidden id fields, title, format, content and image-choice controls of a reply form,
 * then connects rdioImg's item rendering and a submit and a reset button to the form's
 * BBS_ReplyArticleAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
	/// <summary>
	/// 回复论坛文章
	/// </summary>
	public class BBS_ReplyArticleForm : Form
	{
		internal HiddenField C;
		internal HiddenField id;
		internal HiddenField catalogid;
		internal HiddenField pid;
		internal TextEdit title;
		internal RadioButtonList format;
		internal TextEdit content;
		internal RadioButtonList rdioImg;

		protected override void InitializeAction()
		{
			this.C = this.GetControl<HiddenField>("C");
			this.id = this.GetControl<HiddenField>("id");
			this.catalogid = this.GetControl<HiddenField>("catalogid");
			this.pid = this.GetControl<HiddenField>("pid");
			this.title = this.GetControl<TextEdit>("title");
			this.format = this.GetControl<RadioButtonList>("format");
			this.content = this.GetControl<TextEdit>("content");
			this.rdioImg = this.GetControl<RadioButtonList>("rdioImg");
			//添加事件
			var action = (BBS_ReplyArticleAction)this.Action;
			// rdioImg has to be assigned above before this subscription runs, because the event is
			// reached through the field.
			this.rdioImg.ListItemRendering += action.DoListItemRendering;
			var __button1 = this.GetControl<Button>("__button1");
			__button1.Click += action.DoSubmit;
			var __button2 = this.GetControl<Button>("__button2");
			__button2.Click += action.DoReset;
		}
	}
}
