<Form>
  <Label Name="lblSerialInfo" />
  <HiddenField Name="ifserial" />
  <HiddenField Name="serialcount" />
  <TextEdit Name="ptypeunits" />
  <DropDownEdit Name="ddlRate" />
  <PageControl Name="Tab" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <Column DataField="producedate" />
    <Column DataField="validdate" />
    <Column DataField="goodsnumber" />
    <Column DataField="cargoid" />
    <Column DataField="itemid" />
    <Column DataField="qty" />
    <Column DataField="nqty" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="locknumber" />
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
