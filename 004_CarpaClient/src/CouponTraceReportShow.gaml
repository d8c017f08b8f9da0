<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblName" />
  <Label Name="lblCode" />
  <Label Name="lblTime" />
  <cc:RFGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="转单" />
</Form>
