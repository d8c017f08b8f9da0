<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="doSort" />
  <Button Name="__button3" Text="doExplain" />
</Form>
