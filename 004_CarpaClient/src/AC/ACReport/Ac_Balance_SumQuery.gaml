<Form>
  <TextLabel Name="Stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="DoQuery" />
</Form>
