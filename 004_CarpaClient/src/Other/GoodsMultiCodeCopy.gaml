<Form>
  <GraspXWSelectorEdit Name="selectBtype" />
  <GraspButton Name="btnOK" Text="确定按钮单击" />
</Form>
