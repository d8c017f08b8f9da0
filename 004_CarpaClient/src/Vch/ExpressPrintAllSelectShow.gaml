<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doYes" />
</Form>
