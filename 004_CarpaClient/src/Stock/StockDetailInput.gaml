<Form>
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="showptypeinfo" DataField="showptypeinfo" />
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="typeid" DataField="typeid" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <RadioButton Name="zmkc" Text="doChange" DataField="zmkc" />
  <CheckBox Name="jj" Text="doChange" DataField="jj" />
  <CheckBox Name="jc" Text="doChange" DataField="jc" />
  <CheckBox Name="rkqty" Text="doChange" DataField="rkqty" />
  <CheckBox Name="ckqty" Text="doChange" DataField="ckqty" />
  <RadioButton Name="ycgdhqty" Text="doChange" DataField="ycgdhqty" />
  <RadioButton Name="yxsdhqty" Text="doChange" DataField="yxsdhqty" />
  <HPanel Name="eTypeHPanel" />
  <XWSelectorEdit Name="seEtype" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
