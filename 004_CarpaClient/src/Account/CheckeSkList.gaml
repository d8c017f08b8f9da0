<Form>
  <XWPrintButton Name="__xWPrintButton1" Text="打印明细前需询问" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <TextEdit Name="sbillname" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="日期、职员、往来单位参照" />
  <Button Name="__button2" Text="配置方案" />
  <Button Name="__button3" Text="显示明细" />
  <Button Name="__button4" Text="自定义过滤" />
</Form>
