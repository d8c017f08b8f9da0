<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="确认" />
</Form>
