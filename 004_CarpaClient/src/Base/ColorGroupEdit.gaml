<Form>
  <TextEdit Name="fullname" />
  <TextEdit Name="remark" />
  <XWSelectorEdit Name="sCtype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doAddAll" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="__button3" Text="doDel" />
  <Button Name="__button4" Text="doDelAll" />
  <XWGrid Name="grid1" />
  <Button Name="btnOk" Text="doOk" />
</Form>
