<Form>
  <TextEdit Name="name" />
  <TextEdit Name="categoryName" />
  <DropDownEdit Name="drpIsShare" />
  <TextEdit Name="createetype" />
  <MemoEdit Name="remarks" />
  <Button Name="__button1" Text="doOK" />
</Form>
