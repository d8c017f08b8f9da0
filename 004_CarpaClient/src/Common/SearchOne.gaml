<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="usercode" DataField="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="mtypeid" />
  <HiddenField Name="musercode" />
  <HiddenField Name="mfullname" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <TextEdit Name="pusercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <TextEdit Name="dwgno" DataField="dwgno" />
  <TextEdit Name="area" DataField="area" />
  <TextEdit Name="type" DataField="type" />
  <TextEdit Name="generaltype" DataField="generaltype" />
  <TextEdit Name="generaldwgno" DataField="generaldwgno" />
  <Button Name="__button2" Text="doQuery" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button3" Text="doConfirmAll" />
  <Button Name="__button4" Text="doConfirm" />
</Form>
