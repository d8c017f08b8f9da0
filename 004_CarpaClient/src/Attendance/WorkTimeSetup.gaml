<Form>
  <XWSelectorEdit Name="Stype" />
  <TimeEdit Name="starttime" DataField="starttime" />
  <TimeEdit Name="endtime" DataField="endtime" />
  <CheckBox Name="__checkBox1" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox2" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox3" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox4" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox5" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox6" Text="doCheckValueChange" />
  <CheckBox Name="__checkBox7" Text="doCheckValueChange" />
  <Button Name="btnOk" Text="确定按钮事件" />
</Form>
