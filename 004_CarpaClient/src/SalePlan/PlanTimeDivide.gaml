<Form xmlns:cc="CarpaClient.Controls">
  <cc:FXGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printgird" />
  <Button Name="__button1" Text="新增" />
  <Button Name="planifuse" Text="启用/停用" />
  <Button Name="__button2" Text="修改" />
  <Button Name="__button3" Text="删除" />
</Form>
