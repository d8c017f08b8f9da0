<Form>
  <HiddenField Name="viewBill" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnMx" Text="doShowBill" />
</Form>
