<Form>
  <XWGrid Name="grid" />
  <Button Name="buttonfilter" Text="dook" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
</Form>
