<Form>
  <Label Name="lblTitle" />
  <GraspGrid Name="Grid">
    <Column DataField="btypeid" />
    <Column DataField="ptypeid" />
    <Column DataField="ktypeid" />
    <Column DataField="etypeid" />
    <Column DataField="qty" />
    <Column DataField="unitqty" />
    <Column DataField="unitname" />
    <Column DataField="uname" />
  </GraspGrid>
  <GraspButton Name="__graspButton1" Text="DoOK" />
  <GraspCancelButton Name="btnCancel" Text="DoCancel" />
</Form>
