<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <TextLabel Name="lblFtype" />
  <TextLabel Name="lblFDC" />
  <XWGrid Name="MainGrid">
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn1" />
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn2" />
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn3" />
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn4" />
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn5" />
    <GraspXWSelectorColumn Name="__卍MainGrid卍graspXWSelectorColumn6" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn4" />
  </XWGrid>
  <GraspButton Name="BtnDelRow" Text="DoDelRow" />
  <GraspButton Name="BtnSave" Text="DoSaveClick" />
  <GraspCancelButton Name="BtnClose1" />
  <Hotkey Name="__hotkey1" />
</Form>
