<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="PayConfigTag" />
  <HiddenField Name="operatetype" />
  <HiddenField Name="allusercode" />
  <HiddenField Name="allfullname" />
  <HiddenField Name="alipaysigntype" DataField="alipaysigntype" />
  <HiddenField Name="id" DataField="id" />
  <PageControl Name="pageControl" />
  <TabPage Name="setAlipayInfo" />
  <TextEdit Name="AlipayCode" />
  <TextEdit Name="AlipayName" />
  <VSpacer Name="isA8" />
  <XWSelectorEdit Name="Subsite" />
  <TextEdit Name="PID" />
  <CheckBox Name="IfDefaultAlipay" Text="doDefaultChange" />
  <TextEdit Name="AppID" />
  <TextEdit Name="PublicKey" />
  <Button Name="BuildKeyButton" Text="DoBuildKey" />
  <RadioButton Name="rad1024" Text="Switching key size empties both keys" />
  <RadioButton Name="rad2048" Text="Switching key size empties both keys" />
  <TextEdit Name="PrivateKey" />
  <XWSelectorEdit Name="Atype" />
  <MemoEdit Name="comment" />
  <TabPage Name="setAlipayPOSInfo" />
  <cc:FXGrid Name="aligrid">
    <XWSelectorColumn Name="__卍aligrid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍aligrid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="btnOk" Text="doOk" />
</Form>
