<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="taxReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doRead" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button2" Text="doQueryCond" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
