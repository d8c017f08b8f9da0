<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="PfullName" />
  <HPanel Name="KBPanel" />
  <TextLabel Name="KBfullName" />
  <TextLabel Name="KwfullName" />
  <TextLabel Name="SlfullName" />
  <XWGrid Name="Grid">
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="outfactorydate" />
    <Column DataField="jobnumber" />
    <Column DataField="pgholinqty" />
    <Column DataField="prodate" />
    <Column DataField="zfullname" />
  </XWGrid>
  <GraspButton Name="__graspButton1" Text="确认事件" />
  <CloseButton Name="CloseBtn" Text="取消事件" />
</Form>
