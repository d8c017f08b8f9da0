<Form xmlns:cc="CarpaClient.Controls">
  <cc:FXGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printgird" />
  <Button Name="addPlan" Text="添加计划" />
  <Button Name="planifuse" Text="改变使用状态" />
  <Button Name="__button1" Text="修改销售计划" />
  <Button Name="__button2" Text="删除计划" />
</Form>
