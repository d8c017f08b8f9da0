<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="上移" />
  <Button Name="__button2" Text="下移" />
  <Button Name="__button3" Text="确定按钮" />
</Form>
