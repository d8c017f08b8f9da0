<Form>
  <GraspButton Name="InitOver" Text="With finance enabled the period confirmation dialog is shown first" />
  <GraspButton Name="UnInitOver" Text="DoUnInitOverClick" />
</Form>
