<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="cellphone" />
  <HiddenField Name="partypeid" />
  <HiddenField Name="big" />
  <HiddenField Name="SelectList" />
  <CheckBox Name="showstop" Text="onchange" DataField="showstop" />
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
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAll" Text="Returns one made-up row that stands for everything of this kind" />
  <Button Name="btnAddType" Text="doAddType" />
  <Button Name="__button3" Text="确认按钮" />
</Form>
