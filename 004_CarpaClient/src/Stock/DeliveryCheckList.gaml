<Form>
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="整单验收" />
  <Button Name="btnHiddenZero" Text="隐藏零数量显示提示" />
  <Button Name="btnShowZero" Text="显示零数量提示" />
  <Button Name="__button2" Text="显示单据" />
  <Button Name="DeliveryCheck" Text="门店配送验收单" />
  <Button Name="DeliveryBack" Text="门店配送退货单" />
</Form>
