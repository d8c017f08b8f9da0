<Form>
  <HiddenField Name="viplist" />
  <HiddenField Name="VIPCZ_YXFSCZ" />
  <TextEdit Name="vipno" />
  <MemoEdit Name="fillmess" />
  <NumberEdit Name="je" DataField="je" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sAtype" />
  <TextEdit Name="bz" />
  <Button Name="btnok" Text="doConfirm" />
  <Button Name="btncancel" Text="doClose" />
</Form>
