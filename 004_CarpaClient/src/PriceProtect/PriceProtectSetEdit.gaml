<Form>
  <HiddenField Name="lx" DataField="lx" />
  <HiddenField Name="company" />
  <HiddenField Name="btypeall" />
  <PageControl Name="pControl" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <NumberEdit Name="oldprice" />
  <Button Name="__button1" Text="单击打开线图" />
  <NumberEdit Name="newprice" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DateEdit Name="jzdate" DataField="jzdate" />
  <Button Name="__button2" Text="确认调价处理" />
  <Label Name="t1" />
  <Label Name="t2" />
  <Label Name="t3" />
  <Label Name="t4" />
  <Label Name="t5" />
  <Label Name="t6" />
  <Button Name="btnx" Text="确认调价处理" />
</Form>
