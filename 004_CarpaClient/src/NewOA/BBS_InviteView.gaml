<Form>
  <Label Name="isReadMsg" />
  <CheckBox Name="marker" Text="已阅读/未阅读 发生变化" />
  <Button Name="msgbtn" Text="打开消息列表" />
  <Button Name="reMsg" Text="回复消息" />
  <Button Name="nextBtn" Text="读取下一消息" />
</Form>
