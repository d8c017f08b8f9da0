<Form>
  <HiddenField Name="ifserial" />
  <HiddenField Name="serialcount" />
  <Label Name="lblSerialInfo" />
  <DropDownEdit Name="ddlRate" />
  <TextEdit Name="ptypeunits" />
  <XWGrid Name="grid1">
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn2" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="qty" />
  </XWGrid>
  <PageControl Name="Tab" />
  <XWGrid Name="grid2">
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn2" />
    <SelectorColumn Name="__卍grid2卍selectorColumn1" />
    <Column DataField="locknumber" />
    <Column DataField="cargoid" />
    <Column DataField="itemid" />
    <Column DataField="qty" />
    <Column DataField="nqty" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <TabPage Name="tbstock" />
  <XWGrid Name="gridstock" />
  <TabPage Name="tbstype" />
  <XWGrid Name="gridstype" />
  <TabPage Name="tbgroup" />
  <XWGrid Name="gridgroup" />
  <Button Name="btnOk" Text="btnOkClick" />
</Form>
