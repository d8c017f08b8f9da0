<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="operatetype" />
  <HiddenField Name="allusercode" />
  <HiddenField Name="allfullname" />
  <HiddenField Name="PayConfigTag" />
  <PageControl Name="pageControl" />
  <TabPage Name="setAllInPayInfo" />
  <TextEdit Name="AllInPayCode" />
  <TextEdit Name="AllInPayName" />
  <XWSelectorEdit Name="Subsite" />
  <TextEdit Name="PID" />
  <TextEdit Name="AppID" />
  <TextEdit Name="KeyWord" />
  <XWSelectorEdit Name="Atype" />
  <MemoEdit Name="comment" />
  <TabPage Name="setPOSInfo" />
  <cc:FXGrid Name="aligrid">
    <XWSelectorColumn Name="__卍aligrid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍aligrid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="btnOk" Text="doOk" />
</Form>
