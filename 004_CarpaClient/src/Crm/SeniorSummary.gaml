<Form>
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="param" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
