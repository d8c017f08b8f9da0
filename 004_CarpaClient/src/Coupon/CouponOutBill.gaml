<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <HiddenField Name="isini" DataField="isini" />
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
  <RadioButtonList Name="FromType" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" />
  <XWSelectorEdit Name="Employee" DataField="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <XWSelectorEdit Name="Comment" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <Column DataField="price" />
    <Column DataField="costtotal" />
  </XWGrid>
  <ExpandablePageControl Name="CouponPanel" />
  <Run Name="CouponPanelRun" />
  <HPanel Name="AtypePanel" />
  <HiddenField Name="MultAtype" />
  <Button Name="MultAtypeSelect" Text="多账户收/付/预收/预付款" />
  <XWSelectorEdit Name="Atype" DataField="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="AfterPreference" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction2" />
  <Button Name="ShowPtype" Text="doShowPtype" />
  <Button Name="LoadAuditBill" Text="载入审核过的单据" />
  <Button Name="btnQueryAtype" Text="点击查看按钮触发查看单据对应凭证" />
  <Button Name="LoadDraft" Text="载入草稿单" />
  <Button Name="VaildataDraft" Text="根据传递的参数保存不同状态的单据" />
  <Button Name="VaildataSave" Text="根据传递的参数保存不同状态的单据" />
  <CloseButton Name="btnClose" />
</Form>
