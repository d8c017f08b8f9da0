<Form>
  <GraspButton Name="__graspButton1" Text="Each step handler only swaps picture" />
  <GraspButton Name="__graspButton2" Text="authorize" />
  <GraspButton Name="__graspButton3" Text="basesync" />
  <GraspButton Name="__graspButton4" Text="relationship" />
  <GraspButton Name="__graspButton5" Text="stocksync" />
  <GraspButton Name="__graspButton6" Text="setpass" />
  <GraspButton Name="__graspButton7" Text="orderdown" />
  <Image Name="Image" />
  <Label Name="title" />
  <Label Name="text" />
  <ImageButton Name="Qw" />
</Form>
