<Form>
  <MemoEdit Name="Memo" />
  <RadioButton Name="Creat" Text="Switches the labels between creating a template and importing data" />
  <RadioButton Name="Import" Text="Switches the labels between creating a template and importing data" />
  <TextEdit Name="File" />
  <GraspButton Name="Chenge" Text="DoChenge" />
  <FileEdit Name="CE" />
  <GraspButton Name="DoCreat" />
</Form>
