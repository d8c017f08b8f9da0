<Form>
  <XWGrid Name="grid1" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="撤回" />
  <XWGrid Name="grid4" />
</Form>
