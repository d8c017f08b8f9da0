<Form>
  <VPanel Name="vgroup" />
  <CheckBox Name="zerocount" DataField="zerocount" />
  <RadioButtonList Name="ktypecount" DataField="ktypecount" />
  <VPanel Name="vstock" />
  <XWSelectorEdit Name="ktypeSelector" />
  <Label Name="lblstock" />
  <Button Name="__button1" Text="DoDownLoad" />
</Form>
