<Form>
  <XWGrid Name="Grid" />
  <Button Name="__button1" Text="Query button acts the same as double-clicking the selected row" />
  <Button Name="__button2" Text="OnClear" />
  <XWPrintButton Name="btnPrint" Text="OnPrint" />
  <ReportAction Name="PrintReport" />
</Form>
