<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="rate" />
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="oldstate" />
  <HiddenField Name="hid_state" />
  <HiddenField Name="usefullifeday" />
  <Label Name="commissionLabel" />
  <TextEdit Name="ptypename" />
  <TextEdit Name="btypeid" DataField="btypeid" />
  <TextEdit Name="stype" />
  <NumberEdit Name="qty" DataField="qty" />
  <DropDownEdit Name="drp_state" />
  <HPanel Name="nunitPanel" />
  <NumberEdit Name="nqty" DataField="nqty" />
  <NumberEdit Name="price" DataField="price" />
  <NumberEdit Name="total" DataField="total" />
  <TextEdit Name="explain" DataField="explain" />
  <NumberEdit Name="costprice" DataField="costprice" />
  <NumberEdit Name="costtotal" DataField="costtotal" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <TextColumn Name="__卍grid卍textColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
    <DateColumn Name="__卍grid卍dateColumn1" />
    <DateColumn Name="__卍grid卍dateColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="btnConfirm" Text="确定" />
</Form>
