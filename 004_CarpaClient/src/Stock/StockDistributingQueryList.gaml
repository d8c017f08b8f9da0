<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="voucher" />
  <HSpacer Name="printPannel" />
  <Button Name="btnQuery" Text="doQuery" />
</Form>
