<Form>
  <TextEdit Name="billcode" DataField="billcode" />
  <TextEdit Name="carnumber" />
  <TextEdit Name="username" DataField="username" />
  <XWGrid Name="gridone" />
  <XWGrid Name="gridtwo" />
</Form>
