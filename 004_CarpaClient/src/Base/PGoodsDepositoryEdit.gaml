<Form>
  <VPanel Name="baseinfo" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <XWSelectorEdit Name="ktypeId" />
  <TextEdit Name="Stype" />
  <NumberEdit Name="Pathno" />
  <MemoEdit Name="comment" DataField="comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
