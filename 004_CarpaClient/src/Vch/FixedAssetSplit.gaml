<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="doShowStypeSelect" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDel" />
</Form>
