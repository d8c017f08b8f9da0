<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="checkValue" />
  <HiddenField Name="vouchertype" DataField="vouchertype" />
  <PageControl Name="tbControl" />
  <TabPage Name="tb1" />
  <CheckBox Name="selall" Text="doSelAll" />
  <Button Name="btnModifyBill" Text="doModifyPassBill" />
  <Button Name="btnCosting" Text="OnCostCompute" />
  <Button Name="btnTransferCost" Text="doTransferCost" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询条件" />
  <Button Name="btnprint" Text="Continuous print" />
  <Button Name="__button2" Text="doQueryChecke" />
  <Button Name="btnCopyBill" Text="将选中单据复制成草稿" />
  <Button Name="__button3" Text="doShowBill" />
  <Button Name="btnmodifyBill" Text="doModiBill" />
  <Button Name="btnRedWord" Text="Red-word reversal of a posted bill" />
  <Button Name="financeBtn" Text="财务审核" />
  <Button Name="btnDeleteBill" Text="doDeleteBill" />
  <Button Name="btnCreateVoucher" Text="doCreateVoucher" />
  <Button Name="btnCreateVoucherOneByOne" Text="doCreateVoucherOneByOne" />
  <Button Name="btnConfirmSave" Text="Confirms capital transfers into accounts" />
  <Button Name="btnBatchOpForm" Text="doBatchOpForm" />
  <TabPage Name="tb2" />
  <VPanel Name="Info" />
  <Run Name="bill" />
</Form>
