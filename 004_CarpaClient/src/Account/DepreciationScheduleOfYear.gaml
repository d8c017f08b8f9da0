<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="department" DataField="department" />
  <TextLabel Name="inidatetime" DataField="inidatetime" />
  <TextLabel Name="zjrange" DataField="zjrange" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="__button2" Text="查看固定资产卡片" />
  <Button Name="monthView" Text="查看某个固定资产" />
</Form>
