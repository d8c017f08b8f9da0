<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="changed" />
  <VPanel Name="pContent" />
  <TextEdit Name="name" />
  <DropDownEdit Name="sex" />
  <TextEdit Name="edPostCode" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnConfirm" Text="doSave" />
  <Button Name="__button1" Text="doClose" />
</Form>
