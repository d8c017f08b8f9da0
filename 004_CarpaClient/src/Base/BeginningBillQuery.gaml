<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <ReportAction Name="voucher" />
  <HSpacer Name="printPannel" />
  <Button Name="btnQuery" Text="Opens the condition page as a modal dialog" />
  <Button Name="btnModifyBill" Text="修改单据" />
  <Button Name="btnAddDtypeEtype" Text="补录" />
  <Button Name="btnDelBill" Text="删除单据" />
</Form>
