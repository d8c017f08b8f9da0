<Form>
  <GraspXWSelectorEdit Name="FixedAssetsCode" />
  <GraspTextEdit Name="FixedAssetsName" />
  <GraspTextEdit Name="Standard" />
  <GraspDateEdit Name="Date" />
  <GraspXWSelectorEdit Name="FixedChangeTypeid" />
  <NumberEdit Name="NetValue" DataField="NetValue" />
  <GraspTextEdit Name="MinusReason" DataField="MinusReason" />
  <GraspButton Name="ShowVoucher" Text="DoShowVoucher" />
  <GraspButton Name="Submit" Text="DoOk" />
</Form>
