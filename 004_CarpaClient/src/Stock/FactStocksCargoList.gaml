<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="Printing every product can overwhelm the print manager" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowLine" />
  <Button Name="__button2" Text="doQuery" />
</Form>
