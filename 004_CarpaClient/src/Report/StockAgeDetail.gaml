<Form>
  <XWSelectorEdit Name="branchid" />
  <XWSelectorEdit Name="ktypeid" />
  <XWSelectorEdit Name="ptypeid" />
  <XWSelectorEdit Name="assist1" />
  <XWSelectorEdit Name="assist2" />
  <XWSelectorEdit Name="assist3" />
  <XWSelectorEdit Name="assist4" />
  <XWSelectorEdit Name="assist5" />
  <XWSelectorEdit Name="assist6" />
  <XWSelectorEdit Name="assist7" />
  <XWSelectorEdit Name="assist8" />
  <CheckBox Name="ContainStop" />
  <Button Name="__button1" Text="显示查询结果" />
  <XWGrid Name="grid" />
  <Button Name="showBillDetail" Text="显示单据信息" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="PrintObject" />
</Form>
