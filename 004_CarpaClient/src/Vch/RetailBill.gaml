<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HiddenPanel" />
  <HiddenField Name="PayTag" DataField="PayTag" />
  <HiddenField Name="EtypeUserCode" />
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="newPosBill" />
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
  <HiddenField Name="UserConfig" />
  <HiddenField Name="SelInfo" />
  <HiddenField Name="RetailBillVchType" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="BeforePromoBillnumberId" />
  <HiddenField Name="PromoRuleId" />
  <HiddenField Name="RelevanceCid" />
  <HiddenField Name="RelevanceCidIsSysrow" />
  <HiddenField Name="RelevanceCidRate" />
  <TextLabel Name="VipCardNote" />
  <TextLabel Name="CouponNote" />
  <HiddenField Name="CouponInfo" />
  <HiddenField Name="CouponDiscountPtype" />
  <HiddenField Name="CouponCashTotal00" />
  <HiddenField Name="UseExchangeCoupon" />
  <HiddenField Name="lanvatoStr" />
  <HiddenField Name="MultBrand" />
  <HPanel Name="HeaderPanel" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <CheckBox Name="chkCombinationStyle" Text="组合零售" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <Button Name="CouponInput" Text="输入优惠券" />
  <Button Name="VipInput" Text="会员卡输入事件" />
  <Button Name="PromoBtn" Text="参与促销" />
  <Button Name="PromoCloseBtn" Text="DoPromoCloseClick" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="btnExplain" Text="商品说明" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="上传图片" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
  <MenuItem Name="RefreshVirtualStock" Text="刷新虚拟库存" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
  <Hotkey Name="__hotkey4" />
  <Hotkey Name="__hotkey5" />
  <Hotkey Name="__hotkey6" />
  <Hotkey Name="__hotkey7" />
  <Hotkey Name="__hotkey8" />
  <Hotkey Name="__hotkey9" />
  <Hotkey Name="__hotkey10" />
  <Hotkey Name="__hotkey11" />
  <Hotkey Name="__hotkey12" />
  <Hotkey Name="__hotkey13" />
  <cc:FXGrid Name="GridCombination">
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn4" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn6" />
    <TextColumn Name="__卍GridCombination卍textColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn9" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn6" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn15" />
    <DropDownColumn Name="__卍GridCombination卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍GridCombination卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn16" />
    <RowDeleteColumn Name="__卍GridCombination卍rowDeleteColumn1" />
  </cc:FXGrid>
  <HBlock Name="DetailGridPanel" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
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
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn16" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <HPanel Name="TotalPanel" />
  <NumberEdit Name="TotalMoney" />
  <HPanel Name="AtypePanel" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="Retail" />
  <Button Name="btnInputMoney" Text="输入收款金额" />
  <XWSelectorEdit Name="Atype" />
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <TextLabel Name="PromonNames" />
  <HiddenField Name="PromonIds" />
  <HPanel Name="FooterPanel" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="WxGathering" Text="doGatheringWx" />
  <Button Name="AlipayGathering" Text="doGatheringAlipay" />
  <NumberEdit Name="paymoney" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <XWMenuButton Name="TotherDropDown" />
  <PopupMenu Name="otherDropDown" />
  <MenuItem Name="ChangeConfig" Text="更改配置" />
  <MenuItem Name="btnPosPrint" Text="POS打印" />
  <MenuItem Name="btnWeightUp" Text="称重上传设置" />
  <MenuItem Name="btnIweightUp" Text="称重上传" />
  <MenuItem Name="btnWeightUpHelpe" Text="电子称数据上传" />
  <PosPrint Name="posPrint" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="存草稿 / 过账" />
  <Button Name="VaildataSave" Text="存草稿 / 过账" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryTransferAtype" Text="查看会计凭证" />
  <Button Name="btnPerformance" Text="业绩分配" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
