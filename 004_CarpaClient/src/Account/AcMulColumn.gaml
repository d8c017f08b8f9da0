<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" />
  <TextLabel Name="ascid" />
  <TextLabel Name="period" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="查询" />
</Form>
