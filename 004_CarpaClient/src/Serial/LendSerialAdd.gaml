<Form>
  <HiddenField Name="mngLendSerial" />
  <RadioButton Name="r1" />
  <RadioButton Name="r2" />
  <RadioButton Name="r3" />
  <RadioButton Name="r4" />
  <XWSelectorEdit Name="bfullname" />
  <XWSelectorEdit Name="pfullname" DataField="pfullname" />
  <XWSelectorEdit Name="kfullname" />
  <TextEdit Name="serial" />
  <XWSelectorEdit Name="selectitem" />
  <TextEdit Name="goodsnumber" DataField="goodsnumber" />
  <Button Name="__button1" Text="确认" />
</Form>
