<Form>
  <Label Name="TitleLable" />
  <VSpacer Name="FirstSpace" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="SLtype" />
  <VSpacer Name="SecondSpace" />
  <GraspOkButton Name="__graspOkButton1" Text='Empty choices become "00000" with the "all" captions' />
</Form>
