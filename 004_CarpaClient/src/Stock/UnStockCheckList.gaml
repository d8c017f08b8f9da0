<Form>
  <Label Name="protype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="AutoCreate" Text="自动生成" />
</Form>
