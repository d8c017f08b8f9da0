<Form>
  <TextEdit Name="Code" />
  <TextEdit Name="Name" />
  <Button Name="__button1" Text="DoConfirm" />
</Form>
