<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <Label Name="startLb" />
  <Label Name="endLb" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="打印汇总" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
  <DropDownEdit Name="selStock" />
  <Button Name="__button2" Text="显示注解" />
  <Button Name="__button3" Text="配置按钮" />
</Form>
