<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid">
    <Column DataField="stype" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="点击字段标题" />
  <Button Name="__button2" Text="查看明细账/查看" />
</Form>
