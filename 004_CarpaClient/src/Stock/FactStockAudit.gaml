<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="checkValue" />
  <HiddenField Name="vouchertype" DataField="vouchertype" />
  <PageControl Name="tbControl" />
  <TabPage Name="tb1" />
  <CheckBox Name="selall" Text="doSelAll" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stype" />
    <Column DataField="ktypeid" />
    <Column DataField="ktypeid1" />
    <Column DataField="ktypeid2" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="录入按钮统一点击事件" />
  <Button Name="__button2" Text="单据预览" />
  <Button Name="btnCopyBill" Text="doCopyBill" />
  <Button Name="btnRedWord" Text="红冲单据" />
  <Button Name="btnAntiPass" Text="doAntiPass" />
  <Button Name="btnmodifyBill" Text="修改单据" />
</Form>
