<Form>
  <XWSelectorEdit Name="yapibtype" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
