<Form>
  <TextEdit Name="bfullname" DataField="bfullname" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="pusercode" />
  <TextEdit Name="newcode" DataField="newcode" />
  <GraspButton Name="btnOK" Text="DoSure" />
</Form>
