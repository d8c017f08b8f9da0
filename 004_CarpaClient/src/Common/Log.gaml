<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="The filter dialog is reused in delete mode" />
  <Button Name="__button2" Text="This is the same dialog in filter mode" />
</Form>
