<Form>
  <HiddenField Name="nid" />
  <TextEdit Name="mb" />
  <TextEdit Name="sp" />
  <NumberEdit Name="qty" DataField="qty" />
  <RadioButton Name="zz" />
  <RadioButton Name="cz" />
  <Button Name="__button1" Text="确定" />
</Form>
