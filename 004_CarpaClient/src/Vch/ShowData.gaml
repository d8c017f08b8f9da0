<Form>
  <XWGrid Name="GridShow" />
  <Button Name="__button1" Text="ok按钮" />
</Form>
