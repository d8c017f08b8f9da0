<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <ReportAction Name="BrandCompanyExpenseDetails" />
  <Button Name="btnDetails" Text="doShowBill" />
</Form>
