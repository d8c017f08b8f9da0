<Form>
  <Label Name="Lable" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ptype" DataField="Ptype" />
  <GraspXWSelectorEdit Name="Btype" DataField="Btype" />
  <GraspXWSelectorEdit Name="Etype" DataField="Etype" />
  <GraspXWSelectorEdit Name="Etype2" DataField="Etype2" />
  <GraspXWSelectorEdit Name="Ktype" DataField="Ktype" />
  <GraspXWSelectorEdit Name="Ktype2" DataField="Ktype2" />
  <GraspXWSelectorEdit Name="Dtype" DataField="Dtype" />
  <GraspXWSelectorEdit Name="Atype" DataField="Atype" />
  <GraspXWSelectorEdit Name="Rtype" DataField="Rtype" />
  <GraspXWSelectorEdit Name="SLtype" DataField="SLtype" />
  <GraspXWSelectorEdit Name="Vtype" DataField="Vtype" />
  <GraspXWSelectorEdit Name="LXtype" DataField="LXtype" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <DropDownEdit Name="ListStyle" />
  <CheckBox Name="QueryByJHDate" />
  <CheckBox Name="IsAudit" />
</Form>
