<Form>
  <HiddenField Name="ifserial" />
  <HiddenField Name="serialcount" />
  <Label Name="lblSerialInfo" />
  <DropDownEdit Name="ddlRate" />
  <TextEdit Name="ptypeunits" />
  <NumberEdit Name="locknumber" DataField="locknumber" />
  <NumberEdit Name="nqty" />
  <PageControl Name="Tab" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="qty" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <TabPage Name="tbstock" />
  <XWGrid Name="gridstock" />
  <TabPage Name="tbstype" />
  <XWGrid Name="gridstype" />
  <TabPage Name="tbgroup" />
  <XWGrid Name="gridgroup" />
  <Button Name="btnOk" Text="保存处理" />
</Form>
