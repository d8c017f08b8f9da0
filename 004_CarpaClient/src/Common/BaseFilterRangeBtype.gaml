<Form>
  <HiddenField Name="dealbtypeid" />
  <XWSelectorEdit Name="fullname" />
  <Button Name="__button1" Text="Copies the chosen full name into dealbtypeid" />
</Form>
