<Form>
  <Label Name="lblDate" />
  <Label Name="lblStype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="BrandCompanyExpenseList" />
  <HSpacer Name="printPannel" />
  <Button Name="btnFilter" Text="部门品牌品类费用录入" />
  <Button Name="btnDetails" Text="显示部门品牌品类交叉网格明细数据" />
</Form>
