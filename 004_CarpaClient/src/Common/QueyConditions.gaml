<Form>
  <MemoEdit Name="stype" />
  <MemoEdit Name="ptype" />
  <MemoEdit Name="btype" />
  <MemoEdit Name="dealbtype" />
  <MemoEdit Name="etype" />
  <MemoEdit Name="ktype" />
  <MemoEdit Name="atype" />
  <MemoEdit Name="dtype" />
</Form>
