<Form>
  <HiddenField Name="Fyear" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextLabel Name="stypeState" />
  <RadioButtonList Name="rb" />
  <Button Name="__button1" Text="DoConfirm" />
</Form>
