<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblName" />
  <Label Name="lblCode" />
  <cc:RFGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询" />
</Form>
