<Form>
  <TextEdit Name="Number" />
  <GraspDropDownEdit Name="InvoiceType" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <TextEdit Name="Summary" />
  <GraspXWSelectorEdit Name="Mtype" />
  <TextEdit Name="Comment" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="保存设置" />
</Form>
