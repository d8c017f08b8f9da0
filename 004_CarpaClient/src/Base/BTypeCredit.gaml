<Form>
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Btype" />
  <DropDownEdit Name="droplevel" />
  <Button Name="btnRefresh" Text="doRefre" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <HSpacer Name="printPannel" />
  <XWPrintButton Name="printAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="hspcer" />
  <Button Name="btnModify" Text="doModify" />
  <Button Name="btnCopy" Text="doCopy" />
  <Button Name="btnImport" Text="doImport" />
</Form>
