<Form>
  <VPanel Name="StypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Etype" />
  <CheckBox Name="YingS" />
  <CheckBox Name="YuS" />
  <CheckBox Name="Currency" />
  <CheckBox Name="IsZero" />
  <CheckBox Name="IsNoZero" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
