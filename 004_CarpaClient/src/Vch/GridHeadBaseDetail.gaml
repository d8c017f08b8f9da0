<Form>
  <VPanel Name="scorllPannel" />
  <CloseButton Name="btnClose" />
</Form>
