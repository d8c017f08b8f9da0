<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="selall" Text="doSelAll" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnVich" Text="doCreateVoucherOneByOne" />
  <Button Name="btnRedBack" Text="DoBillRedWord" />
  <Button Name="btnBatchDelete" Text="doDelete" />
  <Button Name="btnBatchPass" Text="批量过账" />
</Form>
