<Form>
  <HiddenField Name="nodetypeid" DataField="nodetypeid" />
  <HiddenField Name="sonnum" />
  <VPanel Name="pPrint" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <DropDownEdit Name="attribute" DataField="attribute" />
  <MemoEdit Name="edComment" />
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
