<Form>
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="__button1" Text="Compares every pair of rows once" />
</Form>
