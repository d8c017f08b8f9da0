<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="调用出库调拨单界面查询" />
  <Button Name="__button2" Text="优惠券明细查询" />
  <Button Name="btnOutDetail" Text="出库明细" />
</Form>
