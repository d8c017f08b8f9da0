<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="If no row is selected" />
</Form>
