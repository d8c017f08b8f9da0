<Form>
  <Button Name="__button1" Text="Display name is required" />
</Form>
