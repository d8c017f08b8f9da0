<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <Button Name="__button1" Text="doConfirm" />
  <Label Name="path" DataField="path" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnEdit" />
  <Button Name="btnDis" />
  <Button Name="__button2" Text="doMx" />
</Form>
