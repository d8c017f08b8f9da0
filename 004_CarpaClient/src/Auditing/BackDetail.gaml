<Form>
  <Label Name="lblBtype" />
  <VPanel Name="MoneyControl" />
  <Label Name="lblInMoney" />
  <Label Name="lblOutMoney" />
  <Label Name="lblCanBackMoney" />
  <Label Name="lblAlreadyMoney" />
  <Label Name="lblAdjustMoney" />
  <Label Name="lblReallyMoney" />
  <Label Name="lblThisMoney" />
  <Label Name="lblMarginMoney" />
  <VPanel Name="CountControl" />
  <XWGrid Name="grid4" />
</Form>
