<Form>
  <TextLabel Name="Stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="查询" />
  <Button Name="btnAuxiliaryAccountRepot" Text="打开辅助核算明细账" />
</Form>
