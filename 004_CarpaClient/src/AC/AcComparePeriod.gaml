<Form>
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="atypeid" DataField="atypeid" />
  <TextLabel Name="currency" DataField="currency" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="Opens the period view for the selected row" />
</Form>
