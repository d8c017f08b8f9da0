<Form>
  <HPanel Name="HPanel" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="往来单位往来汇总表双击数据行时 弹出对应商品对应往来单位的往来明细表" />
</Form>
