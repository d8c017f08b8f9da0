<Form>
  <HiddenField Name="sbillname" />
  <HiddenField Name="billname" />
  <HiddenField Name="BillTypeids" />
  <Label Name="repLabel" />
  <Label Name="accurrency" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doConfig" />
  <Button Name="__button3" Text="doShowConfig" />
  <Button Name="__button4" Text="doShowDetail" />
  <Button Name="__button5" Text="doShowLine" />
</Form>
