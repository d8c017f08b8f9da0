<Form>
  <VPanel Name="plVipEnrollSet" />
  <NumberEdit Name="__numberEdit1" />
  <NumberEdit Name="cardMin" />
  <NumberEdit Name="cardMax" />
  <XWSelectorEdit Name="VipType" />
  <DateEdit Name="cardSendDate" />
  <DateEdit Name="validateDate" />
  <NumberEdit Name="neCumulateConsumeTotal" />
  <NumberEdit Name="neCumulateIntegralTotal" />
  <TextEdit Name="__textEdit1" />
  <TextEdit Name="holderpy" />
  <XWSelectorEdit Name="HandOutDept" />
  <CheckBox Name="cardStateIsStart" />
  <Label Name="lblIsAllowAdd" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Builds the preview list" />
  <Button Name="__button2" Text="Runs the same checks as doOK" />
</Form>
