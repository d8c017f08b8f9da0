<Form>
  <XWGrid Name="selectgrid" />
  <Button Name="__button1" Text="btnAdd" />
  <Button Name="__button2" Text="btnRemove" />
  <XWGrid Name="grid" />
</Form>
