<Form>
  <VPanel Name="explain" />
  <VPanel Name="stypeexplain" />
  <XWSelectorEdit Name="stype" />
  <Label Name="state" />
  <RadioButtonList Name="finish" />
  <Button Name="__button1" Text="DoOk" />
</Form>
