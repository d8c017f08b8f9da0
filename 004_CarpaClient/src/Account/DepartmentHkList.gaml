<Form>
  <HiddenField Name="sbillname" />
  <HiddenField Name="billname" />
  <HiddenField Name="BillTypeids" />
  <Label Name="repLabel" />
  <Label Name="accurrency" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="流水台账-往来核算  进入" />
  <Button Name="__button2" Text="设置配置" />
  <Button Name="__button3" Text="当查看配置按钮被点击" />
  <Button Name="__button4" Text="当明细按钮被点击" />
  <Button Name="__button5" Text="当流水按钮被点击" />
</Form>
