<Form>
  <Label Name="Lable" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspTextEdit Name="XLH" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
