<Form>
  <XWGrid Name="Grid" />
  <Button Name="__button1" Text="选择按钮" />
</Form>
