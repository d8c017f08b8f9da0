<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillID" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="OldBillNumberId" />
  <HiddenField Name="OldBillID" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="VipCardNo" />
  <HiddenField Name="VipCardKl" />
  <HiddenField Name="vipcardtypeid" DataField="vipcardtypeid" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="hdnIfSaleBackSerialIn" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="MultAtype" />
  <TextLabel Name="VipCardNote" />
  <TextLabel Name="CouponNote" />
  <HiddenField Name="CouponInfo" />
  <HiddenField Name="UseExchangeCoupon" />
  <HiddenField Name="CouponCashTotal00" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="btypePrint" />
  <HiddenField Name="isini" DataField="isini" />
  <HiddenField Name="isyapi" DataField="isyapi" />
  <HiddenField Name="yapiorderid" />
  <HiddenField Name="lanvatoStr" />
  <HiddenField Name="MultBrand" />
  <HiddenField Name="LanvatoBalance" />
  <Hotkey Name="__hotkey1" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <Button Name="VipInput" Text="会员卡输入事件" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="ShowBalance" Text="查看往来余额" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ImportBill" Text="引入单据" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="HisSaleInof" Text="商品的往来历史业务" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="附件" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="导入 through the sale return's import template" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" DataField="Denominated" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <DateLimitEdit Name="AlertDay" />
  <NumberEdit Name="CompleteTotal" />
  <NumberEdit Name="InvoiceMoney" />
  <NumberEdit Name="NCompleteTotal" />
  <NumberEdit Name="NInvoiceMoney" />
  <TextEdit Name="entryCode" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <CheckBox Name="IfInvoice" />
  <DateLimitEdit Name="StockInDeadline" />
  <FlowPanel Name="FlowPanel1" />
  <TextLabel Name="ystotal" />
  <TextLabel Name="yftotal" />
  <TextLabel Name="yustotal" />
  <TextLabel Name="yuftotal" />
  <TextLabel Name="ysyftotal" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
  <Hotkey Name="__hotkey4" />
  <Hotkey Name="__hotkey5" />
  <Hotkey Name="__hotkey6" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn11" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn7" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn21" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn22" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn23" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn24" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn25" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn26" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn27" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn28" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn29" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="AfterPreference" />
  <Button Name="btnAllDiscount" Text="整单折扣" />
  <TextEdit Name="ShowAllDiscount" />
  <HPanel Name="ptypeselect" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="btnLanvatoBalance" Text="Groups the bill rows by brand and opens the brand settlement dialog" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadSaleBill" Text="调入原单" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryTransferAtype" Text="查看会计凭证" />
  <Button Name="btnPerformance" Text="业绩分配" />
  <Button Name="Import" Text="期初未结算销售退货单导入" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
