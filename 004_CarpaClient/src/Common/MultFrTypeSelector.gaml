<Form>
  <HiddenField Name="userid" />
  <HiddenField Name="sysInputCount" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="faultexplain" DataField="faultexplain" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <MemoEdit Name="FLExplain" />
  <MemoEdit Name="FLReason" />
  <Button Name="__button2" Text="确认" />
  <Button Name="__button3" Text="新增后确认" />
  <Button Name="__button4" Text="新增" />
</Form>
