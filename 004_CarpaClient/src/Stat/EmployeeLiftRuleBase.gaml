<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doAddBill" />
  <Button Name="__button3" Text="doShowBill" />
  <Button Name="__button4" Text="doEditBill" />
  <Button Name="__button5" Text="doDelBill" />
  <Button Name="HideBill" Text="doHideBill" />
</Form>
