<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="period" DataField="period" />
  <TextLabel Name="billdatetime" DataField="billdatetime" />
  <TextLabel Name="VoucherName" />
  <TextLabel Name="VoucherNumber" />
  <TextLabel Name="VoucherTotal" DataField="VoucherTotal" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="DoQuery" />
</Form>
