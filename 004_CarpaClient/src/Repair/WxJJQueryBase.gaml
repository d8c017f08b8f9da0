<Form>
  <Label Name="queryDate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="Runs the query again with the conditions this page was opened with" />
  <Button Name="change" Text="doChange" />
  <Button Name="person" Text="doPerson" />
  <Button Name="repairMode" Text="doRepairMode" />
  <Button Name="repair" Text="doRepair" />
  <Button Name="sRepair" Text="doSrepair" />
  <Button Name="get" Text="doGet" />
  <Button Name="visit" Text="Records a follow-up visit" />
  <Button Name="bill" Text="doBill" />
</Form>
