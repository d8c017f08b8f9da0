<Form>
  <HiddenField Name="branchid" />
  <XWSelectorEdit Name="vipno" />
  <Button Name="btnLoad" Text="读取vip卡" />
  <NumberEdit Name="edallItegral" />
  <NumberEdit Name="spareItegral" />
  <TextEdit Name="edHandID" />
  <NumberEdit Name="edBaseIntgeral" />
  <NumberEdit Name="edCurTegral" />
  <NumberEdit Name="edUndoIntegral" />
  <XWGrid Name="Gridptype">
    <XWSelectorColumn Name="__卍Gridptype卍xWSelectorColumn1" />
    <Column DataField="fullname" />
  </XWGrid>
  <TextEdit Name="Memo1" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
