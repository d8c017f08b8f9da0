<Form>
  <TextEdit Name="CardNo" />
  <GraspButton Name="__graspButton1" Text="确定" />
</Form>
