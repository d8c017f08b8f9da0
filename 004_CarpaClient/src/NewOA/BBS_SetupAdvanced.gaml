<Form>
  <SelectorEdit Name="CatalogTypeID" />
  <CheckBox Name="ByPublisher" />
  <SelectorEdit Name="ReceiverName" />
  <Button Name="__button1" Text="dodelEmployee" />
  <DropDownEdit Name="Logic" />
  <CheckBox Name="ByContent" Text="doChange" />
  <MemoEdit Name="ContentMEdit" />
  <CheckBox Name="Notify" />
  <Button Name="__button2" Text="doclkNotify" />
  <MemoEdit Name="Grammar" />
  <Button Name="btnOk" Text="doOk" />
</Form>
