<Form>
  <HiddenField Name="showje" DataField="showje" />
  <HiddenField Name="showdbc" DataField="showdbc" />
  <Label Name="startTimeLB" />
  <Label Name="endTimeLB" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="__xWPrintButton1" Text="完整表格导出打印" />
  <Button Name="__button1" Text="显示入库界面" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="显示调拨明细" />
  <Button Name="__button3" Text="显示仓库分布" />
  <Button Name="__button4" Text="显示配置界面" />
</Form>
