<Form>
  <RadioButtonList Name="QueryType" />
  <GraspButton Name="Comfirm" Text="The mode is written to PageParams before the right check" />
</Form>
