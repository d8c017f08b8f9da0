<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HPanel Name="HPanel" />
  <Label Name="datehint" />
  <TextLabel Name="ktype" DataField="ktype" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <NumberColumn DataField="percents" />
    <Column DataField="qty" />
    <Column DataField="baseqty" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="刷新表格数据" />
  <Button Name="__button2" Text="doConfig" />
  <Button Name="__button3" Text="doFilterTwoPtype" />
  <Button Name="__button4" Text="doSelDate" />
  <Button Name="__button5" Text="doSort" />
</Form>
