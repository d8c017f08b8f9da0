<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Switches the focused quantity column on for every row" />
  <Button Name="__button2" Text="Switches the focused quantity column off for every row" />
</Form>
