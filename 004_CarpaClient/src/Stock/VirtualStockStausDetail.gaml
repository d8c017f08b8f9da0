<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="sorttype" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="ktypeName" />
  <cc:RFGrid Name="grid">
    <Column DataField="taxprice" />
    <Column DataField="taxtotal" />
    <Column DataField="qty" />
    <Column DataField="orderqty" />
    <Column DataField="stypeid" />
    <Column DataField="ktypeid" />
    <Column DataField="rktypeid" />
    <Column DataField="cktypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="doSort" />
</Form>
