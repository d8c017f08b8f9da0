<Form>
  <HiddenField Name="oldalerttime" />
  <DropDownEdit Name="Flag" />
  <MemoEdit Name="content" />
  <Button Name="SaveBtn" Text="doSave" />
  <Hotkey Name="__hotkey1" />
</Form>
