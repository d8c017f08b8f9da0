<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <Button Name="btnHiddenZero" Text="隐藏零库存" />
  <Button Name="btnShowZero" Text="显示零库存" />
  <Button Name="__button1" Text='Filters the grid on the "ptype" field' />
</Form>
