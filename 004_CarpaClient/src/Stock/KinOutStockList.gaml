<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <Label Name="startLb" />
  <Label Name="endLb" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="查看" />
  <Button Name="__button1" Text="双击串查商品单据量账" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="单击商品单据量账" />
  <Button Name="__button3" Text="配置按钮" />
</Form>
