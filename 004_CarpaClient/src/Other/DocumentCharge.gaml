<Form>
  <Label Name="PageTitle" />
  <GraspDropDownEdit Name="VoucherType" />
  <GraspDateEdit Name="BeginDate" DataField="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <GraspDropDownEdit Name="DocumentType" DataField="DocumentType" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
