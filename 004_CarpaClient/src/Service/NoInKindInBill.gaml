<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="isini" DataField="isini" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="SaveBill" Text="保存单据" />
</Form>
