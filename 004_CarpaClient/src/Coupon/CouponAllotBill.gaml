<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Maker" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" DataField="BillDate" />
  <TextEdit Name="BillCode" DataField="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Employee" DataField="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
  </XWGrid>
  <ExpandablePageControl Name="CouponPanel" />
  <Run Name="CouponPanelRun" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction2" />
  <Button Name="LoadAuditBill" Text="载入审核过的单据" />
  <Button Name="LoadDraft" Text="载入草稿单" />
  <Button Name="VaildataDraft" Text="根据传递的参数保存不同状态的单据" />
  <Button Name="VaildataSave" Text="根据传递的参数保存不同状态的单据" />
  <CloseButton Name="btnClose" />
</Form>
