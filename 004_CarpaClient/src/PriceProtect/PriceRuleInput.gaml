<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="PriceTalbe" />
  <RadioButtonList Name="State" />
  <DateEdit Name="CheckStart" />
  <DateEdit Name="CheckEnd" />
  <DateEdit Name="CheckerStart" />
  <DateEdit Name="CheckerEnddate" />
  <DateEdit Name="DeletedrStart" />
  <DateEdit Name="DeletedrEnd" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
