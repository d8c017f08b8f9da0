<Form>
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwfullname" />
    <Column DataField="kwusercode" />
  </GraspGrid>
  <GraspButton Name="BtnOk" Text="确定按钮的处理" />
  <GraspCancelButton Name="Cancel" />
</Form>
