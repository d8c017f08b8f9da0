<Form>
  <PageControl Name="pagecontrol" />
  <RadioButtonList Name="rule1" />
  <RadioButtonList Name="rule2" />
  <RadioButtonList Name="rule3" />
  <RadioButtonList Name="rule4" />
  <RadioButtonList Name="styles" />
  <RadioButtonList Name="usebeam" />
  <Button Name="__button1" Text="选择其它单据类型" />
  <Button Name="__button2" Text="应用于所有单据样式" />
  <Button Name="__button3" Text="配置样式" />
</Form>
