<Form>
  <TextLabel Name="stype" />
  <TextLabel Name="Fyear" />
  <TextLabel Name="fperiod" />
  <TextLabel Name="date" />
  <XWGrid Name="grid" />
  <ReportAction Name="FinancialBussinesReconciliationList" />
  <Button Name="btnFilter" Text="筛选" />
  <Button Name="btnFinancialDetails" Text="往来科目财务数据" />
  <Button Name="btnBussinesDetails" Text="往来科目业务数据" />
  <Button Name="btnComment" Text="用途说明" />
  <Button Name="__button1" Text="继续对账处理" />
</Form>
