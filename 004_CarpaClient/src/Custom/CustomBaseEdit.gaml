<Form>
  <VPanel Name="PanelTop" />
  <HPanel Name="custom1Panel" />
  <HPanel Name="custom2Panel" />
  <VPanel Name="PanelBottom" />
  <HPanel Name="PanelButton" />
</Form>
