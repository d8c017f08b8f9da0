<Form>
  <TextEdit Name="content" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="Grid" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="DoConfirm" Text="Stores the grid's selection in SelectedDatas before the empty check" />
</Form>
