<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doSelAll" />
  <Button Name="__button2" Text="doClear" />
  <Button Name="__button3" Text="doOk" />
</Form>
