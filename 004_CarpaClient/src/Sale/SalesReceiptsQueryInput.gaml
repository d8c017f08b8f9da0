<Form>
  <DateEdit Name="begindate" DataField="begindate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="btype" />
  <RadioButton Name="all" />
  <RadioButton Name="wjs" />
  <RadioButton Name="yjs" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
