<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="typeid" />
  </XWGrid>
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="全部选择" />
  <Button Name="btnMx" Text="确定选择" />
</Form>
