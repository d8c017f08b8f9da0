<Form>
  <HiddenField Name="tag" DataField="tag" />
  <HiddenField Name="hstate" DataField="hstate" />
  <HiddenField Name="tablename" DataField="tablename" />
  <TextEdit Name="serial" DataField="serial" />
  <Button Name="__button1" Text="doAddSerial" />
  <TextEdit Name="state" DataField="state" />
  <Button Name="__button2" Text="doSelState" />
  <TextEdit Name="user" />
  <TextEdit Name="comment1" />
  <TextEdit Name="comment2" />
  <TextEdit Name="comment3" />
  <VPanel Name="ztPanel" />
</Form>
