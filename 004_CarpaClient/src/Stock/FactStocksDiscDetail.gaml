<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <Button Name="btnHiddenZero" Text="去掉库存数量为0的记录" />
  <Button Name="btnShowZero" Text="显示库存为0的记录" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnorderby" Text="排序" />
</Form>
