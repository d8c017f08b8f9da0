<Form>
  <Label Name="repLabel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
