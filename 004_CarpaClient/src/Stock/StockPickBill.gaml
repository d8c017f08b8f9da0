<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <TextLabel Name="BtypeArAp" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="isini" DataField="isini" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
    <Column DataField="pickcheckserial" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadBill" Text="ImportSaleBill" />
  <Button Name="OrderBill" Text="OrderGrid" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="btnQueryBill" Text="doFinishBill" />
  <CloseButton Name="btnClose" />
</Form>
