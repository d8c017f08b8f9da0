<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="表格打印" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text="隐藏0件选择按钮时触发显示0件数量" />
  <Button Name="btnShowZero" Text="显示0件选择按钮时触发隐藏0件数量" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnorderby" Text="doorderyby" />
  <Button Name="__button2" Text="doSelectFreeItem" />
</Form>
