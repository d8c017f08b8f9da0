<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="repname" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="查看单据" />
  <Button Name="btnStop" Text="停止单据付款" />
  <Button Name="btnQx" Text="取消单据付款期限" />
  <Button Name="__button3" Text="临近超期应付款" />
  <Button Name="__button4" Text="超期应付款" />
  <Button Name="__button5" Text="无付款期限单据" />
</Form>
