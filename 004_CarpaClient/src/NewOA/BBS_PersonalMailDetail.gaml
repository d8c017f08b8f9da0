<Form>
  <HiddenField Name="mailtype" DataField="mailtype" />
  <HiddenField Name="mailexist" DataField="mailexist" />
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="field" DataField="field" />
  <HiddenField Name="rightwritein" />
  <HiddenField Name="rightwriteout" />
  <HiddenField Name="rightfordelinbox" />
  <TextEdit Name="persontype" />
  <TextLabel Name="__textLabel1" />
  <HPanel Name="sm" />
  <Button Name="reply" Text="Reply passes only the mail id" />
  <Button Name="forward" Text="doForward" />
  <Button Name="delete" Text="doDel" />
</Form>
