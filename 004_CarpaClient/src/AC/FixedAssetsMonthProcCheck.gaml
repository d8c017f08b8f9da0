<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="ignore" />
  <Button Name="__button2" Text="cancel" />
</Form>
