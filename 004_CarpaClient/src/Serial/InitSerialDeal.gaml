<Form>
  <HiddenField Name="stateChoseIndex" DataField="stateChoseIndex" />
  <TextEdit Name="serial" DataField="serial" />
  <XWSelectorEdit Name="ktypeSelector" />
  <SelectorEdit Name="state" DataField="state" />
  <XWSelectorEdit Name="btypeid" />
  <XWSelectorEdit Name="cargoid" DataField="cargoid" />
  <Button Name="btnConfirm" Text="doQuery" />
  <XWGrid Name="grid" />
  <CloseButton Name="btnClose" />
</Form>
