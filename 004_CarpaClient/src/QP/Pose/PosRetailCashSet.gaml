<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="__button1" Text="doModify" />
  <Button Name="__button2" Text="doDelete" />
  <Button Name="__button3" Text="doInput" />
</Form>
