<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Validates the checked account sets for install" />
</Form>
