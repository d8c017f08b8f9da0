<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <ReportAction Name="FixedAssetsChangedHistoryList" />
  <Button Name="btnFilter" Text="刷新页面显示" />
  <Button Name="btnBillView" Text="双击查看" />
  <Button Name="btnVoucherBill" Text="生成会计凭证" />
  <Button Name="btnVoucherBillView" Text="查看会计凭证" />
  <Button Name="btnDeletedBill" Text="删除" />
</Form>
