<Form>
  <HiddenField Name="phonelist" />
  <DropDownEdit Name="searchtype" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="btnAll" Text="doSelAll" />
  <Button Name="btnClear" Text="doClear" />
  <Button Name="__button2" Text="doOk" />
</Form>
