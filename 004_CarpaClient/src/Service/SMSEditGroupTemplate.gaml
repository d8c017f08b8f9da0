<Form xmlns:cc="CarpaClient.Controls">
  <TextEdit Name="SMSTemplateUserCode" />
  <TextEdit Name="SMSTemplateFullName" />
  <MemoEdit Name="SMSTemplateComment" />
  <RadioButton Name="radsend0" Text="点击发送方式的时候" />
  <RadioButton Name="radsend1" Text="点击发送方式的时候" />
  <RadioButton Name="radsend2" Text="点击发送方式的时候" />
  <RadioButton Name="radsenddata1" Text="当点击发送时间类型的时候" />
  <DateEdit Name="senddatadateBegin" />
  <DateEdit Name="senddatadateEnd" />
  <RadioButton Name="radsenduser0" Text="当点击接收类型的时候" />
  <CheckBox Name="user1" />
  <CheckBox Name="user2" />
  <RadioButton Name="radsenduser1" Text="当点击接收类型的时候" />
  <Button Name="BtnParems" Text="btnShowPram" />
  <PageControl Name="tab" />
  <MemoEdit Name="SMSTemplateContent" />
  <cc:FXGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </cc:FXGrid>
  <Button Name="__button1" Text="btnSave" />
  <CloseButton Name="btnClose" />
</Form>
