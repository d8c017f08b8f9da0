<Form>
  <HPanel Name="stype" />
  <XWSelectorEdit Name="StypeName" />
  <RadioButtonList Name="radbtnlist" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
