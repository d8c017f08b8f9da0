<Form>
  <XWGrid Name="grid" />
  <Button Name="Confirm" Text="With no selection" />
</Form>
