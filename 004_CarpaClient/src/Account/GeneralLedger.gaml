<Form>
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="period" DataField="period" />
  <TextLabel Name="currency" DataField="currency" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="btnSubsidiary" Text="查看明细账" />
  <Button Name="btnCompare" Text="期间对比" />
</Form>
