<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="husercode" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="sfullname" DataField="sfullname" />
  <HiddenField Name="ifserial" DataField="ifserial" />
  <HiddenField Name="serialcount" DataField="serialcount" />
  <HiddenField Name="mAty" />
  <HiddenField Name="iscombination" DataField="iscombination" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <TextEdit Name="usercode" DataField="usercode" />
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
  <Button Name="__button3" Text="A double click opens a branch or confirms a leaf" />
</Form>
