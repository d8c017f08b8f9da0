/*
 * Drives a three-level drill-down grid (brand, goods class, goods item) whose current level is
 * held in TypeLeave. Moving down saves the selected row's typeid and parid. Moving up or down
 * refreshes the pager with the selection, or the saved ids, plus the level. Add, modify, assign
 * and edit open modal pages and then refresh the grid. Button states and row colours depend on the
 * level. Query opens a filter dialog whose OK opens the result page as MDI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Test.DIYsys.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Test.DIYsys {
	/// <summary>
	/// 页面动作类
	/// </summary>
	public class DiySysBackgroundAction : Galbenia.Windows.Controls.PageAction<DiySysBackgroundForm, DiySysBackgroundServiceProxy> {
		//记录当前跳转到了那一级界面
		private int TypeLeave = 1;  //1为品牌级，2为商品类级，3为货品级
		/// <summary>
		/// Saved when moving down from levels 1 or 2 and used as fallbacks wherever no row is
		/// selected.
		/// </summary>
		private string lastTypeID = "";
		private string lastPartID = "";
		#region 初始化
		public override void Initialize() {
			base.Initialize();

		}
		#endregion
		#region 跳转事件
		//返回上一级
		public void UpStory(object sender, EventArgs e) {
			// Callers keep the level above 1: the Up button is enabled only when TypeLeave != 1,
			// and the Left key requires a parid other than the fixed value checked in doUpOrDown.
			TypeLeave--;
			RefreshGridDate();
		}
		//跳转到下一级
		public void NextStory(object sender, EventArgs e) {
			// At level 3 the saved ids are left unchanged, so they still describe the row last
			// chosen above.
			if(TypeLeave !=3)
			{
				lastTypeID = Form.grid.SelectedRowData["typeid"].ToString();
				lastPartID = Form.grid.SelectedRowData["parid"].ToString();
			}
			TypeLeave++;//进入下一级
			RefreshGridDate();
		}
		//返回行号
		public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e) {
			new GetRowNoTraveler().GetRowNo(sender, e);
		}
		//刷新资料
		private void RefreshGridDate() {
            IHashObject gridRowData = new HashObject();
			// With a selection, its typeid and parid are sent; without one, lastPartID becomes
			// DIYTypeId and ParentId is empty. Example: with no row selected, a saved parid B
			// gives DIYTypeId B, ParentId "" and the current level.
			gridRowData["DIYTypeId"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["typeid"].ToString() : lastPartID;
			gridRowData["ParentId"] = Form.grid.SelectedRowData != null ?Form.grid.SelectedRowData["parid"].ToString() : "";
			gridRowData["TypeLeave"] = TypeLeave;
			Form.grid.Pager.Refresh(gridRowData);
		}

		/// <summary>
		/// 设置商品属性框架
		/// </summary>
		public void SetPtype(object sender, EventArgs e) {
			// A missing selection is rejected only at level 2; at the other levels lastTypeID is
			// used instead.
			if (Form.grid.SelectedRowData == null && TypeLeave ==2) return;      //判断点击位置是否该数据
			PageAction action = ObjectFactory.Create<PageAction>(typeof(DiySysBgApointedGoodsAction));
			action.PageParams["DIYtypeid"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["typeid"].ToString() : lastTypeID;
			// At level 3 the row's parid replaces its typeid as the id passed to the assignment
			// page.
			if (TypeLeave == 3) action.PageParams["DIYtypeid"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["parid"].ToString() : lastTypeID;
			action.ExecuteModal();
			new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
		}

		//删除品牌
		public void DelBrand(object sender, EventArgs e) {
			if (Form.grid.SelectedRowData == null) return;      //判断点击位置是否该数据
			// The row is captured before confirming so the service receives that row's data.
			IHashObject row = Form.grid.SelectedRowData;
			MessageBoxConfirm.ConfirmOk("信息一旦删除,则无法恢复，请慎重!", () => {
				Service.ShowWaiting(Form, "请稍候...");
				// Only the success callback is handled; the grid row is removed after the user
				// dismisses the success message.
				Service.DeleteBrand(row, delegate() {
					Galbenia.Windows.Common.MessageBox.Show("信息删除成功！", () => { Form.grid.DeleteSelectedRow(); });
				});
			});
		}

		//删除商品类
		public void DelGoods(object sender, EventArgs e) {
			if (Form.grid.SelectedRowData == null) return;      //判断点击位置是否该数据
			// Goods rows are deleted by ptypeid rather than by the typeid used at the other
			// levels.
			string typeid = Form.grid.SelectedRowData["ptypeid"].ToString();
			MessageBoxConfirm.ConfirmOk("请确认是否删除？", () => {
				Service.ShowWaiting(Form, "请稍候...");
				Service.DeleteGoods(typeid, delegate() {
					Galbenia.Windows.Common.MessageBox.Show("信息删除成功！", () => { Form.grid.DeleteSelectedRow(); });
				});
			});
		}

		/// <summary>
		/// 增加下一级品牌
		/// </summary>
		public void doAddBrand(object sender, EventArgs e) {
			PageAction action = ObjectFactory.Create<PageAction>(typeof(DiySysBgAddBrandAction));
			//点击的是品牌级，则先传该行的数据再传入上一级商品类编号
			action.PageParams["usercode"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["typenumber"].ToString() : "";
			action.PageParams["parid"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["parid"].ToString() : lastTypeID;
			action.ExecuteModal();
			new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
		}

		/// <summary>
		/// 修改品牌
		/// </summary>
		public void doModifyBrand(object sender, EventArgs e) {
			if (Form.grid.SelectedRowData == null) return;      //判断点击位置是否该数据
			PageAction action = ObjectFactory.Create<PageAction>(typeof(DiySysBgModifyBrandAction));
			action.PageParams = Form.grid.SelectedRowData;  //传入选择行的数据
			action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
		}
		#endregion
		public void doShowNextStore(object sender, EventArgs e) {
			//如果是商品类并且下属等级为0，则弹出商品类新建页面（故增加商品类编号传入）
			if (Form.grid.SelectedRowData["sonnum"].ToString() == "0" && TypeLeave == 1) {
				PageAction action = ObjectFactory.Create<PageAction>(typeof(DiySysBgAddBrandAction));
				action.PageParams["parid"] = Form.grid.SelectedRowData != null ? Form.grid.SelectedRowData["typeid"].ToString() : lastTypeID;
				action.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
			} else if (TypeLeave < 3 && Form.grid.SelectedRowData["sonnum"].ToString() != "0") {
				NextStory(sender, e);
			} else if (TypeLeave == 2) {
				PageAction action = ObjectFactory.Create<PageAction>(typeof(DiySysBgModifyBrandAction));
				action.PageParams = Form.grid.SelectedRowData;  //传入选择行的数据
				action.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
			} else {
				PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PtypeEditAction));
				action.PageParams["typeid"] = Form.grid.SelectedRowData["ptypeid"].ToString();
				action.PageParams["ifptypedetail"] = 1;
				action.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
			}
		}
		#region 界面刷新
		public void ChangeBtnIsVisible(object sender, EventArgs e) {
			// Only row 0 is checked for children, so the button state reflects the first row until
			// the selection changes; a grid without rows leaves it off.
			Form.NextStoryBtn.IsEnabled = (Form.grid.DataSource != null  && Form.grid.RowCount > 0 && Form.grid.GetRowData(0)["sonnum"].ToString() != "0") && TypeLeave != 3;//,有下级品牌才可点击
			Form.UpStoryBtn.IsEnabled = TypeLeave != 1;//如果不是品牌级则可点击上一级按钮
			// The assign button shows at levels 2 and 3, the edit panel only at level 2, and the
			// goods buttons only at level 3.
			Form.AptoinGoodsBtn.IsVisible = TypeLeave != 1; //商品指派
			Form.btnpanel.IsVisible = TypeLeave == 2;  //如果是品牌级则隐藏按钮
			Form.goodsBtn.IsVisible = TypeLeave == 3;  //如果是货品级则显示 操作按钮
		}

		public void doChangeNextstoreBtnIsVisible(object sender, EventArgs e) {
			// Unlike ChangeBtnIsVisible, this follows the selected row and ignores the level.
			if (Form.grid.DataSource == null || Form.grid.SelectedRowData == null) return;
			Form.NextStoryBtn.IsEnabled = Form.grid.SelectedRowData["sonnum"].ToString() != "0";//,有下级品牌才可点击
		}
		#endregion
		public void doUpOrDown(object sender, DataGridRowKeyDownEventArgs e) {
			if (Form.grid.SelectedRowData == null) return;
			// Right drills down only for rows with children, and Left goes up only when parid
			// differs from the fixed value. Both pass null sender and args, which those methods
			// don't read.
			if (e.Key.ToString() == "Right" && Form.grid.SelectedRowData.GetValue<string>("sonnum") != "0") NextStory(null, null);
			if (e.Key.ToString() == "Left" && Form.grid.SelectedRowData.GetValue<string>("parid") != "00000") UpStory(null, null);
		}

		public void doQueryPtype(object sender, EventArgs e) {
			PageAction action = ObjectFactory.Create<PageAction>(typeof(DiyPtypeFilterRangeAction));
			action.ExecuteModal();
			// The Ok handler copies the filter form's saved data into the result page's parameters
			// and then opens it as MDI; it is attached after ExecuteModal is called.
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1) {
				IHashObject data = action.Form.SaveData();
				PageAction DiyPtBackAction = ObjectFactory.Create<PageAction>(typeof(DiyPtypeQueryResultAction));
				data.CopyTo(DiyPtBackAction.PageParams);
				DiyPtBackAction.ExecuteMDI();
			};
		}

		#region 行渲染事件
		public void doRender(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e) {
			// Colouring applies only at level 3, the goods level, and deleted is tested before
			// stopbuy.
			if (TypeLeave != 3) return;
			if (null == e.RowData) return;
			if (((e.RowData as IHashObject).GetValue<int>("deleted")) == 1) {
				e.TextColor = CarpaClient.Base.BaseUtilsClient.stopColor();							//停用/作废商品
			} else if (((e.RowData as IHashObject).GetValue<int>("stopbuy")) == 1) {
				e.TextColor = CarpaClient.Base.BaseUtilsClient.stopbuyColor();							//停采商品
				}
			}
		#endregion
		#region 窗体产生方式
		/// <summary>
		/// 新建窗体产生方式
		/// </summary>
		public DiySysBackgroundAction(DiySysBackgroundForm form)
			: base(form) {
		}
		public DiySysBackgroundAction() {
		}
		protected override DiySysBackgroundForm CreateForm() {
			return GamlReader.LoadForm<DiySysBackgroundForm>("Test/DIYsys/DiySysBackground.gaml");		// GAML方式加载窗体
		}
		#endregion
	}
}
