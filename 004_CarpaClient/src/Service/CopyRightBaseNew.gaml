<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="showFilter" />
  <Button Name="__button2" Text="save" />
</Form>
