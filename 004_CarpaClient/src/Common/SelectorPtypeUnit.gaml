<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Collects rows with a quantity" />
</Form>
