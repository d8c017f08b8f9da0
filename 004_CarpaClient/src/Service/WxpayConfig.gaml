<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="PayConfigTag" />
  <HiddenField Name="operatetype" />
  <HiddenField Name="allusercode" />
  <HiddenField Name="allfullname" />
  <HiddenField Name="id" DataField="id" />
  <PageControl Name="pageControl" />
  <TabPage Name="setWxpayInfo" />
  <TextEdit Name="WxpayCode" />
  <TextEdit Name="WxpayName" />
  <VSpacer Name="isA8" />
  <XWSelectorEdit Name="Subsite" />
  <TextEdit Name="PID" />
  <CheckBox Name="IfDefaultWxpay" Text="doDefaultChange" />
  <XWSelectorEdit Name="Atype" />
  <MemoEdit Name="comment" />
  <TabPage Name="setWxpayPOSInfo" />
  <cc:FXGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="btnOk" Text="doOk" />
</Form>
