<Form>
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="PriceTableSelect" />
  <DateEdit Name="CheckStart" />
  <DateEdit Name="CheckEnd" />
  <DateEdit Name="CheckerStart" />
  <DateEdit Name="CheckerEnddate" />
  <DateEdit Name="DeletedrStart" />
  <DateEdit Name="DeletedrEnd" />
  <RadioButtonList Name="State" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
