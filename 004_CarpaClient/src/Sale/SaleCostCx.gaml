<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HiddenField Name="btypeid" DataField="btypeid" />
  <HiddenField Name="etypeid" DataField="etypeid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HPanel Name="HPanel" />
  <Label Name="startdateLabel" />
  <Label Name="enddateLabel" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolily" />
    <Column DataField="stypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnPre" Text="相关条件设置窗口" />
  <Button Name="btnNext" Text="doShowBill" />
  <Button Name="__button1" Text="Does nothing when no row is selected" />
  <Button Name="Btn_FyMx" Text="The expense drill-down passes only the dates and branch name with the row" />
</Form>
