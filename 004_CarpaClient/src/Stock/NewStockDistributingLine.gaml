<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="sumqty" />
    <Column DataField="nqty" />
    <Column DataField="sumcostprice" />
    <Column DataField="sumcosttotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrintAll" Text="点击打印" />
  <Button Name="btnHiddenZero" Text="选择隐藏零库存" />
  <Button Name="btnShowZero" Text="选择显示零库存" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnorderby" Text="doorderyby" />
  <Button Name="__button2" Text="DoSelect" />
</Form>
