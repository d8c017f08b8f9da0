<Form>
  <HPanel Name="HPanel" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="选择条件并更换查询条件" />
  <Button Name="Stockage" Text="打开库龄查询条件窗口" />
  <Button Name="__button2" Text="显示明细" />
</Form>
