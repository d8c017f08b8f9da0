<Form>
  <HiddenField Name="edbillnumberid" />
  <HiddenField Name="optype" DataField="optype" />
  <TextEdit Name="edCode" />
  <TextEdit Name="edName" />
  <MemoEdit Name="edComment" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </XWGrid>
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
