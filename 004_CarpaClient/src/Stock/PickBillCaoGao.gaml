<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="selall" Text="全选" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="新增拣货单" />
  <Button Name="btnRedBack" Text="红冲" />
  <Button Name="btnBatchDelete" Text="删除" />
  <Button Name="btnBatchPass" Text="批量过账" />
</Form>
