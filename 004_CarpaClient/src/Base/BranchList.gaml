<Form>
  <HiddenField Name="enableEdit" DataField="enableEdit" />
  <HiddenField Name="parid" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="__button1" Text="doConfirm" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnSAdd" Text="doAdd" />
  <Button Name="btnCAdd" Text="doReplicate" />
  <Button Name="__button2" Text="doCategory" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDelete" />
</Form>
