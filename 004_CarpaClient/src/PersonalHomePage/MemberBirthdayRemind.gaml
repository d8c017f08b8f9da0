<Form>
  <XWGrid Name="vipbrithgrid" />
  <Button Name="buttonfilter" Text="dook" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
</Form>
