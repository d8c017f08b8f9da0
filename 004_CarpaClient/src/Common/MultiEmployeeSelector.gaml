<Form>
  <HiddenField Name="startdate" />
  <HiddenField Name="enddate" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <RadioButton Name="ys" Text="Switches the label of bhys between its two captions according to the ys radio button" />
  <RadioButton Name="yf" Text="Switches the label of bhys between its two captions according to the ys radio button" />
  <CheckBox Name="bhys" DataField="bhys" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
