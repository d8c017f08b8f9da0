<Form>
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <Button Name="Selbtn" Text='The query dialog gets "notre" so it returns its values through Ok instead of opening' />
</Form>
