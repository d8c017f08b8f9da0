<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="JieJianBillNumberId" />
  <HiddenField Name="JieJianId" />
  <HiddenField Name="ifyearbill" DataField="ifyearbill" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="单据文件上传" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" DataField="Denominated" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock3" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Ptype" />
  <TextEdit Name="Serial" />
  <TextEdit Name="JieJianCode" />
  <DateEdit Name="BuyDate" />
  <TextEdit Name="ErrDes" />
  <XWSelectorEdit Name="WxMan" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <TextEdit Name="entryCodeOut" />
  <TextEdit Name="entryCodeIn" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="GridOut">
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn4" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn3" />
    <DropDownColumn Name="__卍GridOut卍dropDownColumn1" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn5" />
    <XWDynamicColumn Name="__卍GridOut卍xWDynamicColumn1" />
    <Column DataField="total" />
  </cc:FXGrid>
  <XWGrid Name="GridIn">
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn1" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn3" />
    <XWDynamicColumn Name="__卍GridIn卍xWDynamicColumn1" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <NumberEdit Name="Total" />
  <NumberEdit Name="WxTotal" />
  <NumberEdit Name="TotalMoney" />
  <DropDownEdit Name="GridSelect" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadReceive" Text="doLoadReceive" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
