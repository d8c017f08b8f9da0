<Form>
  <HiddenField Name="billType" DataField="billType" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="__button2" Text="doLiftMx" />
</Form>
