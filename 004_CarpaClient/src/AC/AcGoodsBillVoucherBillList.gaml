<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="AcGoodsBillVoucherBillList" />
  <Button Name="btnShowBill" Text="doShowBill" />
</Form>
