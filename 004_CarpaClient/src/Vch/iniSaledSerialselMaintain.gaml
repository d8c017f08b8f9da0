<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <cc:FXGrid Name="Grid">
    <SelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <SelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <SelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <SelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <SelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <TextColumnBase Name="__卍Grid卍xWSelectorColumn6" />
    <Column DataField="serialsel" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="VaildataDraft" Text="保存事件" />
  <ReportAction Name="__reportAction1" />
</Form>
