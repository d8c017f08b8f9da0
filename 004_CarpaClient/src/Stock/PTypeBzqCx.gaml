<Form>
  <HPanel Name="HPanel" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowPc" />
  <Button Name="__button3" Text="doSort" />
</Form>
