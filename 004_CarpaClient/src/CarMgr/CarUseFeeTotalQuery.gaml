<Form>
  <Label Name="Date" />
  <HPanel Name="StypePanal" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="Grid" />
  <DataPager Name="pgFeeType" />
  <XWPrintButton Name="printAll" Text="打印所有报表前执行" />
  <Button Name="__button1" Text="查询按钮实现" />
  <Button Name="btnDetail" Text="详细费用按钮实现" />
  <Button Name="btnRecoder" Text="查看明细账" />
</Form>
