<Form>
  <HiddenField Name="btypeid1" />
  <HiddenField Name="btypeid2" />
  <XWSelectorEdit Name="kfullname" />
  <HPanel Name="p1" />
  <HPanel Name="p2" />
  <TextEdit Name="costprice" />
  <HPanel Name="p3" />
  <HPanel Name="p4" />
  <XWSelectorEdit Name="gfullname" />
  <HPanel Name="p5" />
  <XWSelectorEdit Name="jfullname" />
  <HPanel Name="p6" />
  <TextEdit Name="nuser" />
  <HPanel Name="p7" />
  <HPanel Name="p8" />
  <HPanel Name="p9" />
  <HPanel Name="p10" />
  <HPanel Name="p11" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
