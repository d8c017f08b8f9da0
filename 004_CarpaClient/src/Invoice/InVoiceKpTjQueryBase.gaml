<Form>
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="type" DataField="type" />
  <Label Name="repLabel" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="btnMx" Text="doShowBill" />
</Form>
