<Form>
  <HiddenField Name="allowNegativeStock" />
  <DropDownEdit Name="ddlRate" />
  <TextEdit Name="ptypeunits" />
  <PageControl Name="Tab" />
  <XWGrid Name="grid">
    <DateColumn Name="__卍grid卍dateColumn1" />
    <DateColumn Name="__卍grid卍dateColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <Column DataField="goodsnumber" />
    <Column DataField="cargoid" />
    <Column DataField="itemid" />
    <Column DataField="producedate" />
    <Column DataField="validdate" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="btnOk" Text="btnOkClick" />
</Form>
