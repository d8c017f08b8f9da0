<Form>
  <HiddenField Name="cardid" DataField="cardid" />
  <HiddenField Name="cardno" DataField="cardno" />
  <HiddenField Name="vipobj" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="双击选择vip卡" />
</Form>
