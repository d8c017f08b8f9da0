<Form>
  <Label Name="typename" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doSerch" />
  <XWGrid Name="grid" />
  <Button Name="btndelete" Text="dodelete" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdi" Text="doEdi" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
