<Form>
  <Label Name="notic" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="btnAddProj" />
  <Button Name="__button2" Text="btnModifyProj" />
  <Button Name="__button3" Text="btnDeleteProj" />
  <Button Name="__button4" Text="btnOK" />
</Form>
