<Form>
  <TabPage Name="nbase" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <DropDownEdit Name="TaxType" />
  <TextEdit Name="PyCode" />
  <MemoEdit Name="edComment" />
  <XWPrintButton Name="print" />
  <HSpacer Name="printPannel" />
  <Button Name="btnOk" Text="doOk" />
</Form>
