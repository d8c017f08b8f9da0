<Form>
  <XWSelectorEdit Name="ptype" />
  <XWSelectorEdit Name="ktype" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
