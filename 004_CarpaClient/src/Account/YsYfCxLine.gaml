<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="__xWPrintButton1" Text="打印所有往来单位的预收预付分布前检查" />
  <Button Name="__button1" Text="过滤" />
  <Button Name="__button2" Text="查看明细" />
</Form>
