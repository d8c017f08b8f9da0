<Form>
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <MemoEdit Name="edComment" />
  <Button Name="btnOk" Text="doAddBrand" />
</Form>
