<Form>
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <XWGrid Name="grid">
    <Column DataField="arap" />
    <Column DataField="cfullname" />
    <Column DataField="acinitotal" />
    <Column DataField="arapinitotal" />
    <Column DataField="difference" />
  </XWGrid>
</Form>
