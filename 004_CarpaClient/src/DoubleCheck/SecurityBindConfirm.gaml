<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <HiddenField Name="key" DataField="key" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
