<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillTypeEdit" />
  <TextLabel Name="BtypeArAp" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="isini" DataField="isini" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="rate" DataField="rate" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <CheckBox Name="IsFreightMoney" Text="是否计运费" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <TextEdit Name="freightperson" />
  <TextEdit Name="freighttel" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <TextEdit Name="shipperfullname" />
  <TextEdit Name="shipperperson" />
  <TextEdit Name="shippertel" />
  <NumberEdit Name="totalfreight" />
  <NumberEdit Name="tax" DataField="tax" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <TextEdit Name="transportno" />
  <DateLimitEdit Name="AlertDay" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="OutBillGrid">
    <RowDeleteColumn Name="__卍OutBillGrid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadBill" Text="调入拣货单" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryBill" Text="完成" />
  <CloseButton Name="btnClose" />
</Form>
