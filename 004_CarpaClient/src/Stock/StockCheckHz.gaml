<Form>
  <Label Name="ck" />
  <Label Name="ifwx" DataField="ifwx" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <DropDownEdit Name="seltype" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="汇总" />
</Form>
