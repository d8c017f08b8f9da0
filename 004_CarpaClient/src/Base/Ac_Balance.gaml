<Form>
  <TextLabel Name="Stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Ac_Balance" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="btnGeneralLedger" Text="DoGeneralLedger" />
</Form>
