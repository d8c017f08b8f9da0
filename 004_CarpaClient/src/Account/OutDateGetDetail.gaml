<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="repname" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="显示单据" />
  <Button Name="btnStop" Text="停止收款期限" />
  <Button Name="btnQx" Text="取消停止收款期限" />
  <Button Name="__button3" Text="应收临近超期录入" />
  <Button Name="__button4" Text="应收超期录入" />
  <Button Name="__button5" Text="查看无收款期限单据" />
</Form>
