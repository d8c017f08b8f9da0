<Form>
  <GraspDateEdit Name="StartDate" />
  <GraspOkButton Name="__graspOkButton1" Text="点击确定的时候处理" />
</Form>
