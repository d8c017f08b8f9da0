<Form>
  <Label Name="lblTitle" />
  <RadioButton Name="dobill" />
  <RadioButton Name="dobalance" />
  <Button Name="__button1" Text="confirm" />
  <Button Name="__button2" Text="DoExplain" />
</Form>
