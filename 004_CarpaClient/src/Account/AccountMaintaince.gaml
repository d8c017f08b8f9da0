<Form>
  <HiddenField Name="softType" DataField="softType" />
  <Label Name="title" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Save" />
</Form>
