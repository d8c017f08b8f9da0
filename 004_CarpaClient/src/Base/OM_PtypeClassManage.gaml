<Form>
  <XWSelectorEdit Name="inventoryid" DataField="inventoryid" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnreportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="btnSave" Text="doSave" />
  <Button Name="btnUseTop" Text="doEdit" />
</Form>
