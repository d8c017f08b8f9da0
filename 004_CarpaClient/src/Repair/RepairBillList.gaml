<Form>
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="view" Text="双击打开单据" />
</Form>
