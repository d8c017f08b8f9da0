<Form>
  <HiddenField Name="hModal" />
  <TextEdit Name="serial" DataField="serial" />
  <CheckBox Name="chk" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Label Name="iniLabel" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
