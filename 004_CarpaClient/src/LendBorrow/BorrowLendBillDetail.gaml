<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="对高级查询" />
  <Button Name="__button2" Text="查询界面" />
  <Button Name="__button3" Text="查看单据" />
  <Button Name="__button4" Text="复制业务" />
  <Button Name="__button5" Text="复制业务小票" />
  <Button Name="btnedit" Text="修改单据" />
  <Button Name="btndel" Text="删除业务" />
  <Button Name="btnRed" Text="doRed" />
</Form>
