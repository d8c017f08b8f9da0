<Form>
  <HiddenField Name="rateid" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbPosInfo" />
  <VPanel Name="posinfo" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <NumberEdit Name="payrate" />
  <NumberEdit Name="limittotal" />
  <CheckBox Name="retaildefault" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
