<Form>
  <GraspButton Name="__graspButton1" Text="DownloadFreight" />
</Form>
