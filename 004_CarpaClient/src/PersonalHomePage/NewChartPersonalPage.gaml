<Form>
  <Run Name="SaleRun" />
  <Run Name="ExpenseRun" />
  <Run Name="ArApRun" />
  <Run Name="StockRun" />
  <Run Name="MoneyRun" />
</Form>
