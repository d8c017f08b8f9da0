<Form>
  <HiddenField Name="nid" DataField="nid" />
  <RadioButton Name="r1" Text="The Tag of the checked radio sets which inputs are editable" />
  <RadioButton Name="r2" Text="The Tag of the checked radio sets which inputs are editable" />
  <CheckBox Name="chk" DataField="chk" />
  <RadioButton Name="r3" Text="The Tag of the checked radio sets which inputs are editable" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="__button1" Text="确定按钮" />
</Form>
