<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="costing" />
  <Label Name="sd" />
  <Label Name="ed" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doQueryWpd" />
  <Button Name="__button3" Text="doAdd" />
  <Button Name="__button4" Text="doBatchPd" />
  <Button Name="__button5" Text="doShowBill" />
  <Button Name="__button6" Text="doDelBill" />
  <Button Name="__button7" Text="盘点处理" />
  <Button Name="summarybtn" Text="doHzBill" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem1" Text="修改盘点单状态" />
  <MenuItem Name="__menuItem2" Text="doPdJk" />
  <MenuItem Name="__menuItem3" Text="doFilter" />
  <MenuItem Name="__menuItem4" Text="删除已盘点的库存盘点单" />
</Form>
