<Form>
  <XWSelectorEdit Name="Scategory" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
