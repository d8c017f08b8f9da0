<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="上移一行" />
  <Button Name="__button2" Text="下移一行" />
  <Button Name="__button3" Text="When nothing changed" />
</Form>
