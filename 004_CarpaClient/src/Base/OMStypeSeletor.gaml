<Form>
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="QueryClick" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="OK is ignored when no row is selected" />
</Form>
