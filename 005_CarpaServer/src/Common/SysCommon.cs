
namespace CarpaServer.Common
{
	/// <summary>
	/// 单据类型
	/// </summary>
	[Galbenia.Web.Ajax.WebType()]
	public enum TgpStockType
	{
		/// <summary>
		/// 总部仓库
		/// </summary>
		gsoMain = 1,
		/// <summary>
		/// 自营店仓库
		/// </summary>
		gsoSelfShop = 2,
		/// <summary>
		/// 加盟店仓库
		/// </summary>
		gsoShoppe = 4,
		/// <summary>
		/// 仓位调拨仓库
		/// </summary>
		gsoTransfer = 8,
	}

	/// <summary>
	/// 单位类型
	/// </summary>
	[Galbenia.Web.Ajax.WebType()]
	public enum TgpBusinessType
	{
		/// <summary>
		/// 供应商
		/// </summary>
		gbuSupplier = 0x0001,

		/// <summary>
		/// 客户
		/// </summary>
		gbuClient = 0x0002,

		/// <summary>
		/// 经销商
		/// </summary>
		gbuShoppe = 0x0003,
		/// <summary>
		/// 加盟商
		/// </summary>
		gbuJoinShop = 0x0008,
		/// <summary>
		/// 代理商
		/// </summary>
		gbuAgent = 0x0010,
		/// <summary>
		/// 加盟终端
		/// </summary>
		gbuJoinClient = 0x0020,
		/// <summary>
		/// 自营店
		/// </summary>
		gbuSelfShop = 0x0040,
	}

	/// <summary>
	/// 本地化控件名类型
	/// </summary>
	[Galbenia.Web.Ajax.WebType()]
	public enum TgpClassName
	{
		/// <summary>
		/// TLabel
		/// </summary>
		cnTLabelLabel = 0,
		/// <summary>
		/// TLable上button时
		/// </summary>
		cnTLabelMemo = 1,
		/// <summary>
		/// TLable上ComboBox
		/// </summary>
		cnTLabelComboBox = 2,
		/// <summary>
		/// TLable上btnEdit
		/// </summary>
		cnTLabelBtnEdit = 3,

		/// <summary>
		/// TGBitBtn
		/// </summary>
		cnTGBitBtn = 4,
		/// <summary>
		/// TGSpeedBtn
		/// </summary>
		cnTGSpeedBtn = 5,
		/// <summary>
		/// TToolButton
		/// </summary>
		cnTToolButton = 6,
		/// <summary>
		/// TGeneralGrid
		/// </summary>
		cnTGeneralGrid = 7,
		/// <summary>
		/// TPopupMenu
		/// </summary>
		cnTPopupMenu = 8,
		/// <summary>
		/// TxxxAction
		/// </summary>
		cnTAction = 9,
		/// <summary>
		/// TGCheckBox
		/// </summary>
		cnTGCheckBox = 10,
		/// <summary>
		/// TRadioGroup
		/// </summary>
		cnTRadioGroup = 11,
		/// <summary>
		/// TGeneralWGrid
		/// </summary>
		cnTGeneralWGrid = 12,

		/// <summary>
		/// TLabelEmptyDate 增加2011-4-25
		/// </summary>
		cnTLabelEmptyDate = 13
		,
		/// <summary>
		/// TTabControl
		/// </summary>
		cnTTabControl = 14
		,
		/// <summary>
		/// TPageControl
		/// </summary>
		cnTPageControl = 15
		,
		/// <summary>
		/// TGRadioButton
		/// </summary>
		cnTGRadioButton = 16
		,

		/// <summary>
		/// TGGroupBox
		/// </summary>
		cnTGGroupBox = 17
	}

}
