<Form>
  <HiddenField Name="orderCol" DataField="orderCol" />
  <HiddenField Name="orderType" DataField="orderType" />
  <Label Name="date" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="设置查询客户条数" />
  <Button Name="__button2" Text="帮助" />
  <Button Name="__button3" Text="定制报表" />
  <Button Name="btnMx" Text="单友明细" />
  <Button Name="btnLine" Text="显示图形" />
  <Label Name="tip" />
</Form>
