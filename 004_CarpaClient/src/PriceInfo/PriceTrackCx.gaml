<Form>
  <HiddenField Name="btype_value" />
  <TextLabel Name="STypeID" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doFilterPtype" />
  <Button Name="__button3" Text="doFilterBtype" />
  <Button Name="__button4" Text="doAdd" />
  <Button Name="__button5" Text="doModify" />
  <Button Name="__button6" Text="doBatchModify" />
  <Button Name="__button7" Text="doDel" />
  <Button Name="__button8" Text="Ignored while the pager is loading or when nothing is selected" />
  <Button Name="pricetrackcopy" Text="doPriceTrackCopy" />
  <Button Name="importData" Text="doImportData" />
</Form>
